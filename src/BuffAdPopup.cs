using HDPopup;
using HDTextLanguage;

/// <summary>
/// Offers the HUD buff that GameMain chose (DataManager.m_eNowBuffType) for an ad: its watch
/// button plays the ad, and an ad watched to the end adds the buff's ad time.
/// </summary>
public class BuffAdPopup : PopupBase
{
    public UILabel TextLabel;

    protected override void InitializePopup()
    {
        DataManager dm = DataManager.instance;
        int type = (int)dm.m_eNowBuffType;
        // The minutes that UseBuffItem() adds, as the extend offer counts them: the ad time and,
        // from the second ad of a run, the bonus.
        int minutes = (CommonHeader.GetInstance().AdBuffTime + dm.m_vStoreBuffAddData[type] * CommonHeader.GetInstance().AddBuffTime[type]) / 60;
        TextLabel.text = string.Format(TextManager.instance.GetText("StoreBuff_AdText_" + type), minutes);
    }

    public void ClickWatchButton()
    {
        if (!AdsManager.Instance.ShowAd(AdsManager.ADProducts.DontCare, OnAdsShowResultCallBack))
        {
            PopupManager.instance.CreateTextPopup(TextManager.instance.GetText("ADImpossible"));
            return;
        }
        ClosePopup();
    }

    void OnAdsShowResultCallBack(bool finished)
    {
        if (finished)
        {
            DataManager.instance.UpAddAchievementCount(DefineEnum.AchievementConditionType.WatchAD);
            DataManager.instance.UseBuffItem();
        }
    }
}
