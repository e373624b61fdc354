// Stand-ins for the third-party SDKs under the game: the AppLovin ad plugin (a plain stand-in
// ad that is always loaded, plays at once and reports to the listener object by name), and the
// Google Play plugin (signed out: nothing is sent, each call prints what it would send). The
// namespaces at the end are imported by the game's files but none of their types is used.
using UnityEngine;

public static class AppLovin
{
    static string s_Listener;
    static bool s_Loaded;

    public static void SetSdkKey(string sdkKey) { }
    public static void SetUnityAdListener(string gameObjectName) { s_Listener = gameObjectName; }
    public static void InitializeSdk() { }
    public static void LoadRewardedInterstitial() { s_Loaded = true; }
    public static bool IsIncentInterstitialReady() { return s_Loaded; }
    public static void ShowRewardedInterstitial()
    {
        s_Loaded = false;
        Engine.Post(() => GameObject.Find(s_Listener)?.SendMessage("onAppLovinEventReceived", "REWARDAPPROVEDINFO"));
        Engine.Post(() => GameObject.Find(s_Listener)?.SendMessage("onAppLovinEventReceived", "HIDDENREWARDED"));
    }
}

namespace SA.Common.Pattern
{
    public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        static T s_Instance;
        public static T Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = FindObjectOfType<T>();
                    if (s_Instance == null)
                    {
                        var go = new GameObject(typeof(T).Name);
                        DontDestroyOnLoad(go);
                        s_Instance = go.AddComponent<T>();
                    }
                }
                return s_Instance;
            }
        }
    }
}

public class GooglePlayManager : SA.Common.Pattern.Singleton<GooglePlayManager>
{
    public void UnlockAchievementById(string achievementId)
    {
        Debug.Log("GooglePlay (signed out, not sent): unlock achievement " + achievementId);
    }
}

namespace BezierSolution { internal class NotUsed { } }
namespace GUIAnimator { internal class NotUsed { } }
namespace GUIAnimatorFREE { internal class NotUsed { } }
namespace UnityStandardAssets.CrossPlatformInput { internal class NotUsed { } }
namespace UnityEngine.UI { internal class NotUsed { } }
namespace UnityEngine.Advertisements { internal class NotUsed { } }
