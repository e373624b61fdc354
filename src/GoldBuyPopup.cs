using HDTextLanguage;

/// <summary>
/// The store's gold chest, opened once its magic stones are spent: it shows the gold that the
/// cell offers and pays it on its button. GoldBuyCompleteFlag stays up until then, so the back
/// key cannot close it unpaid.
/// </summary>
public class GoldBuyPopup : HDPopup.PopupBase
{
    public UILabel TextLabel;

    int Gold;

    protected override void InitializePopup()
    {
        DataManager.instance.GoldBuyCompleteFlag = true;
        Gold = DataManager.instance.GetLastWaveTotalGold() * (int)CommonHeader.GetInstance().StoreBuyGoldAcc;
        TextLabel.text = string.Format(TextManager.instance.GetText("Coupon_GoldText"), Gold);
    }

    public void ClickYesButton()
    {
        DataManager.instance.StoreAndAchievAddGold(Gold, false);
        DataManager.instance.GoldBuyCompleteFlag = false;
        ClosePopup();
    }
}
