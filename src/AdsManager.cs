using System;
using UnityEngine;

/// <summary>
/// Shows a rewarded ad through AppLovin and reports whether it was watched to the end. It is the
/// listener object GameMain names to AppLovin ("AppLovinReceive"), which sends it the ad's events,
/// and pays the store's material ad, which StoreCellObject shows through AppLovin itself.
/// </summary>
public class AdsManager : MonoBehaviour
{
    public enum ADProducts { DontCare }

    static AdsManager _instance;
    public static AdsManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<AdsManager>();
                if (_instance == null)
                {
                    var manager = new GameObject("AppLovinReceive");
                    DontDestroyOnLoad(manager);
                    _instance = manager.AddComponent<AdsManager>();
                }
            }
            return _instance;
        }
    }

    Action<bool> m_OnResult;
    bool m_bRewarded;

    /// <summary>False when no ad is ready; else the ad plays and onResult gets whether it paid.</summary>
    public bool ShowAd(ADProducts product, Action<bool> onResult)
    {
        if (!AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.LoadRewardedInterstitial();
            return false;
        }
        m_OnResult = onResult;
        AppLovin.ShowRewardedInterstitial();
        return true;
    }

    void onAppLovinEventReceived(string ev)
    {
        if (ev.StartsWith("REWARDAPPROVED"))
        {
            m_bRewarded = true;
        }
        else if (ev.StartsWith("HIDDEN"))
        {
            AppLovin.LoadRewardedInterstitial();
            Action<bool> onResult = m_OnResult;
            bool rewarded = m_bRewarded;
            m_OnResult = null;
            m_bRewarded = false;
            if (onResult != null)
                onResult(rewarded);
            else if (rewarded)
            {
                // An ad that no caller waits for is the store's equipment material ad (shown
                // straight through AppLovin): it pays as the store pays the bought material, and
                // counts as an ad watched.
                DataManager.instance.UpAddAchievementCount(DefineEnum.AchievementConditionType.WatchAD);
                GameObject popup = HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.EquipmentMaterialPopup);
                popup.GetComponent<EquipmentMaterialPopup>().GambleMaterial(CommonHeader.BuyMaterialGambleMin, CommonHeader.BuyMaterialGambleMax);
            }
        }
    }
}
