using UnityEngine;
using DefineEnum;
using HDTextLanguage;

/// <summary>
/// The store's rune chest: runes of one type, picked at random, in a random count within the
/// store's gamble range, and the popup says what came out.
/// </summary>
public class RuneBuyPopup : HDPopup.PopupBase
{
    public UILabel TextLabel;

    public void GambleMaterial()
    {
        int type = Random.Range(0, (int)RuneType.Max);
        int count = Random.Range(CommonHeader.BuyMaterialGambleMin, CommonHeader.BuyMaterialGambleMax + 1);
        DataManager.instance.AddRune((RuneType)type, count);
        TextLabel.text = string.Format(TextManager.instance.GetText("Coupon_RuneText" + (type + 1)), count);
    }
}
