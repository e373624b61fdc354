/*
 * Offers a returning player gold for time away and grants it when the player confirms. StartPopup
 * computes the amount from minutes since DataManager's ServerRealTime and shows it. It also keeps
 * the amount in nMoney, which ClickYesButton later credits, so StartPopup has to run first or the
 * credit is 0.
 */
using UnityEngine;
using HDPopup;
using DefineEnum;
using DefineStruct;
using HDTextLanguage;
using UnityEngine.UI;

public class OfflineMoneyPopup : PopupBase
{
	public UILabel TextLabel;
	public UILabel OkLabel;
	public UILabel MoneyLabel;

	long nMoney = 0;

    bool bEnjoyfulFlag = false;

	/// <summary>
	/// Adds thousands separators, e.g. 1234567 shows as 1,234,567.
	/// </summary>
	string GoldFormat = "{0:#,##0}";

    public GameObject Banner;
	protected override void InitializePopup()
	{
        Banner.SetActive(false);
        m_MeObject = gameObject;
		m_TweenPosition = GetComponentInChildren<TweenPosition>();
		m_TweenRotation = GetComponentInChildren<TweenRotation>();
		m_TweenScale = GetComponentInChildren<TweenScale>();
		m_TweenAlpha = GetComponentInChildren<TweenAlpha>();
		m_Panel = GetComponent<UIPanel>();
		
		BackgroundObject = this.transform.FindChild("BackgroundPanel").gameObject;
		SetAppearAnimationType(PopupAnimationType.Scale2);

		TextManager.instance.SetFont(TextLabel);
		TextManager.instance.SetFont(OkLabel);
		TextManager.instance.SetFont(MoneyLabel);

		TextLabel.text = TextManager.instance.GetText("ComebackRewardText");
		OkLabel.text = TextManager.instance.GetText("PlayRewardGetText");
	}

	protected override void StartPopup()
	{
		// The rate is 10% of m_nWaveInMaxGoldCount per minute, capped at 600 minutes. With a count
		// of 1000 that is 100 per minute, so 30 minutes give 3000 and any absence beyond 600
		// minutes gives 60000.
		float fMinutes = (float)(HDModel.NTPClient.CurrentTime() - DataManager.instance.ServerRealTime).TotalMinutes;
		nMoney = (long)(DataManager.instance.m_nWaveInMaxGoldCount * 0.1f * fMinutes);
		if (nMoney > DataManager.instance.m_nWaveInMaxGoldCount * 0.1f * 600.0f)
		{
			nMoney = (long)(DataManager.instance.m_nWaveInMaxGoldCount * 0.1f * 600.0f);
		}
        // The RichCat multiplier is applied after the cap, so the 60000 example becomes 3000000.
        if (DataManager.instance.m_vSpecialSkillItemList[SpecialSkillItemType.RichCat])
            nMoney *= 50;
		TextLabel.text = TextManager.instance.GetText("ComebackRewardText");
		MoneyLabel.text = string.Format(GoldFormat, nMoney);
        
	}
	
	protected override void EnablePopup()
	{

	}

	protected override void DisablePopup()
	{
        
	}

	protected override void UpdatePopup()
	{

	}

	protected override void LateUpdatePopup()
	{

	}

	public void ClickYesButton()
	{
		// Credits the amount computed in StartPopup, then hides the comeback button and clears
		// ComebackRewardFlag before closing.
		DataManager.instance.StoreAndAchievAddGold(nMoney, true);
        DataManager.instance.GM.ComebackGoldButton.SetActive(false);
        DataManager.instance.ComebackRewardFlag = false;
        ClosePopup();
	}

    public void ClickBannerButton()
    {
        // Sends a banner event tagged with this device's UniqueID, then opens the store page for
        // the advertised app.
        string sRequest = "http://logger.example:8080/logger/event?appName=mywife&deviceId={";
        sRequest += DataManager.instance.UniqueID + "}&osType={and}&label=banner_herostores";
        HDNetwork.NetworkManager.instance.Web_DirectRequest(sRequest);
        Application.OpenURL("market://details?id=com.example.herostores");
    }
}
