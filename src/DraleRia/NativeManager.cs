/*
 * Bridges the game to Android Java classes. A request goes out by creating an AndroidJavaObject
 * for a named Java class and calling one method on it, and a result comes back through the public
 * methods taking one string, which write into DataManager. CountryCodeInit sets
 * DataManager.eNextState to GettingPath before its call, and GetCountryCode moves it to Complete,
 * so code polling that state waits between the two. GCMInit pairs with GcmTokenCallback the same
 * way through m_GCMTokenCallbackFlag. The instance property lazily finds or creates the single
 * component.
 */
using System;
using UnityEngine;

namespace DraleRia
{
    public class NativeManager : MonoBehaviour
    {
        static NativeManager _instance = null;
        public static NativeManager instance
        {
            get
            {
                if (_instance == null)
                {
                    // A component already in the scene is reused before a new one is made; a found
                    // component is not passed to DontDestroyOnLoad here.
                    _instance = FindObjectOfType(typeof(NativeManager)) as NativeManager;
                    if (_instance == null)
                    {
                        // A created object is kept across scene loads, so later scenes get the
                        // same instance.
                        var manager = new GameObject("NativeManager");
                        DontDestroyOnLoad(manager);
                        _instance = manager.AddComponent<NativeManager>();
                    }
                }
                return _instance;
            }
        }

        // GCM
        private static string gcmClassName = "com.solviria.ikinari.gcm";

        // External Storage Path
        private static string PathClassName = "com.solviria.ikinari.hdpath";
        private static readonly string BackupPath = "/mnt/sdcard/Android/data/com.solviria.ikinari/files";

        // GCM Function
        public void GCMInit()
        {
            Debug.Log("Telvino GCMInit");

            AndroidJavaObject ins = new AndroidJavaObject(gcmClassName);
            ins.Call("registToken");
        }

        // Get Country Code
        public void CountryCodeInit()
        {
            try
            {
                // Set before the native call so that waiting code sees the pending state until the
                // callback arrives.
                DataManager.instance.eNextState = DefineEnum.NextEnum.GettingPath;

                AndroidJavaObject ins = new AndroidJavaObject(PathClassName);
                ins.Call("GetCountry");
            }
            catch (Exception excep)
            {
                // If creating the Java object or the call throws, the state moves to Error, so
                // waiters stop instead of staying at GettingPath.
                DataManager.instance.eNextState = DefineEnum.NextEnum.Error;
                Debug.Log("Telvino GetCountry Error");
            }
        }

        public void GetPackageInstalled()
        {
            try
            {
                DataManager.instance.eNextState = DefineEnum.NextEnum.GettingPath;

                AndroidJavaObject ins = new AndroidJavaObject(PathClassName);
                ins.Call("GetPackageInstalled", "com.example.herostores");
            }
            catch (Exception excep)
            {
                Debug.Log("Telvino GetPackageInstalled Error");
            }
        }

        // Callback
        public void GetCountryCode(string CC)
        {
            // Complete is set even for an empty or null code, which then leaves the earlier
            // mCountryCode in place.
            DataManager.instance.eNextState = DefineEnum.NextEnum.Complete;
            if (!string.IsNullOrEmpty(CC))
            {
                DataManager.instance.mCountryCode = CC;
            }
        }

        public void GetInstalled(string flag)
        {
            // Only the exact lowercase text "true" sets the flag; "True" or any other string
            // clears it.
            if (flag.Equals("true"))
            {
                DataManager.instance.mInstalledStores = true;
            }
            else
            {
                DataManager.instance.mInstalledStores = false;
            }
        }

        public void Start()
        {

        }

        public void GcmTokenCallback(string token)
        {
            if (!string.IsNullOrEmpty(token))
            {
                DataManager.instance.m_strToken = token;
            }
            // The flag is raised even when the token is empty, so waiting code goes on while
            // m_strToken keeps its earlier value.
            DataManager.instance.m_GCMTokenCallbackFlag = true;
        }
    }
}
