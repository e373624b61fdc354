// Stand-in for the Android device under the game: the native Java classes that
// AndroidJavaObject reaches. It answers each call the way the device does, by sending the
// result to the named callback of the "NativeManager" object on the next frame, with values it
// works out on this machine.
using System;
using System.Globalization;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        readonly string m_ClassName;
        public AndroidJavaObject(string className, params object[] args) { m_ClassName = className; }

        public void Call(string methodName, params object[] args)
        {
            string callback, value;
            switch (methodName)
            {
                case "registToken":
                    callback = "GcmTokenCallback";
                    value = Guid.NewGuid().ToString("N");
                    break;
                case "GetCountry":
                    // This machine's region, from its own locale (the start runs on the invariant
                    // culture); nothing where the locale names no region.
                    callback = "GetCountryCode";
                    CultureInfo machine = CultureInfo.InstalledUICulture;
                    value = machine.Name.Length == 0 || machine.IsNeutralCulture ? string.Empty : new RegionInfo(machine.Name).TwoLetterISORegionName;
                    break;
                case "GetPackageInstalled":
                    // No store app runs on this machine.
                    callback = "GetInstalled";
                    value = "false";
                    break;
                default:
                    throw new InvalidOperationException("java.lang.NoSuchMethodError: " + m_ClassName + "." + methodName);
            }
            Engine.Post(() => GameObject.Find("NativeManager")?.SendMessage(callback, value));
        }

        public void Dispose() { }
    }
}
