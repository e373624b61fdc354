using UnityEngine;
using HDTextLanguage;

/// <summary>
/// The store's equipment material chest: one of the four materials, picked at random, in a
/// random count from min to max, and the popup says what came out.
/// </summary>
public class EquipmentMaterialPopup : HDPopup.PopupBase
{
    public UILabel TextLabel;

    internal static readonly string[] MaterialText = { "Coupon_WeaponMaterialText", "Coupon_ArmorMaterialText", "Coupon_ShieldMaterialText", "Coupon_HelmetMaterialText" };

    public void GambleMaterial(int min, int max)
    {
        int index = Random.Range(0, MaterialText.Length);
        int count = Random.Range(min, max + 1);
        DataManager.instance.AddDropItem(index, count);
        TextLabel.text = string.Format(TextManager.instance.GetText(MaterialText[index]), count);
    }
}
