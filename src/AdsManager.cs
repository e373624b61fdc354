using System;
using UnityEngine;

/// <summary>
/// Shows a rewarded ad through AppLovin and reports whether it was watched to the end. It is the
/// listener object GameMain names to AppLovin ("AppLovinReceive"), which sends it the ad's events.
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
        m_bRewarded = false;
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
            m_OnResult = null;
            if (onResult != null)
                onResult(m_bRewarded);
        }
    }
}
