using DefineEnum;
using DefineStruct;
using HDTextLanguage;

/// <summary>
/// The play-time reward: shows the current reward, and its button takes it once its play time is
/// reached (gold flies in as coins), and then shows the next one, or that all are received. The
/// game is paused while it is open (the coins fly, then pause it again); closing it goes on with
/// the game.
/// </summary>
public class PlayRewardPopup : HDPopup.PopupBase
{
    public UILabel TextLabel;
    public UILabel OkLabel;

    // The text of each PlayRewardType.
    static readonly string[] RewardText = { "Coupon_GoldText", "Coupon_GemText", "Coupon_WeaponMaterialText", "Coupon_ArmorMaterialText",
        "Coupon_ShieldMaterialText", "Coupon_HelmetMaterialText", "Coupon_BuffText1", "Coupon_BuffText2", "Coupon_BuffText3", "Coupon_BuffText4", "Coupon_BuffText5" };

    protected override void InitializePopup()
    {
        DataManager.instance.GamePause(true);
        ShowReward();
        OkLabel.text = TextManager.instance.GetText("PlayRewardGetText");
    }

    void ShowReward()
    {
        if (DataManager.instance.PlayRewardAllCompleteFlag)
        {
            TextLabel.text = TextManager.instance.GetText("PlayRewardText");
            return;
        }
        PlayRewardData reward = DataManager.instance.NowPlayRewardData();
        TextLabel.text = string.Format(TextManager.instance.GetText(RewardText[(int)reward.eRewardType]), reward.nRewardCount);
    }

    public void ClickGetButton()
    {
        DataManager DM = DataManager.instance;
        if (DM.PlayRewardAllCompleteFlag || DM.PlayRewardTime < DM.NowPlayRewardData().nPlayTime) return;
        PlayRewardData reward = DM.NowPlayRewardData();
        if (reward.eRewardType == PlayRewardType.Gold)
        {
            DM.PlayRewardCrateCoin(reward.nRewardCount, gameObject, CoinGetType.Achievement);
            DM.GetPlayRewardGold();
        }
        else
        {
            DM.GetPlayReward();
        }
        ShowReward();
    }

    public void ClickCloseButton()
    {
        // As the back key: not while the reward's coins fly.
        if (DataManager.instance.m_bPlayRewardWaitingFlag) return;
        DataManager.instance.GamePause(false);
        ClosePopup();
    }
}
