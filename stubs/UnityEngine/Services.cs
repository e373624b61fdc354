// Stand-in for the Unity services the game calls: Time (simulated), Debug (standard output),
// Resources (Data/*.bytes from the build's Resources folder, blank placeholders for the rest),
// PlayerPrefs (a file in Application.persistentDataPath), Application, Screen, Input, Physics2D
// (no physics runs: collision settings are accepted), yield instructions, and the engine
// components the game only holds (Camera, Collider2D, Animator, SpriteRenderer), and audio on a
// silent device (AudioSource keeps its clip and whether it plays; an AudioClip is only a name
// and lasts no time, so a sound that does not loop ends with the frame it was played in).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Time.BeginFrame and Time.Reset are internal members that nothing shown here calls.
    /// </summary>
    public static class Time
    {
        internal static bool s_InFixedStep;
        static float s_DeltaTime;
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float deltaTime { get { return s_InFixedStep ? fixedDeltaTime : s_DeltaTime; } }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float fixedTime { get; internal set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }

        internal static void BeginFrame(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            realtimeSinceStartup += dt;
            s_DeltaTime = dt * timeScale;
            time += s_DeltaTime;
        }
        internal static void Reset()
        {
            timeScale = 1f; fixedDeltaTime = 0.02f; s_DeltaTime = 0; unscaledDeltaTime = 0;
            time = 0; unscaledTime = 0; fixedTime = 0; realtimeSinceStartup = 0; frameCount = 0;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void LogException(Exception e) { Console.WriteLine("Exception: " + e); }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();
        /// <summary>The folder Resources.Load reads: the build output's Resources folder.</summary>
        public static string Folder { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path) { return Load(path, typeof(GameObject)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        // An asset with no file is a blank placeholder: a GameObject, or a blank asset of the
        // other kind asked for.
        static Object Load(string path, Type type)
        {
            if (s_Loaded.TryGetValue(path, out var loaded)) return loaded;
            string file = Path.Combine(Folder, path + ".bytes"), name = Path.GetFileName(path);
            Object asset;
            // A path with no file gives a blank placeholder in this stub, where Unity's
            // Resources.Load returns null for a missing asset.
            if (File.Exists(file)) asset = new TextAsset(File.ReadAllBytes(file)) { name = name };
            else if (type.IsAssignableFrom(typeof(GameObject))) asset = Engine.NewAsset(name);
            else
            {
                asset = (Object)Activator.CreateInstance(type, true);
                asset.name = name;
            }
            s_Loaded[path] = asset;
            return asset;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> s_Values;
        static string s_File;

        static Dictionary<string, string> Values
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
                if (s_Values != null && s_File == file) return s_Values;
                s_File = file;
                s_Values = new Dictionary<string, string>();
                if (File.Exists(file))
                    foreach (var line in File.ReadAllLines(file))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) s_Values[line.Substring(0, tab)] = Encoding.UTF8.GetString(Convert.FromBase64String(line.Substring(tab + 1)));
                    }
                return s_Values;
            }
        }
        /// <summary>
        /// Every set rewrites the whole file at once in this stub, while Unity keeps changes in
        /// memory until Save is called or the application quits.
        /// </summary>
        static void Set(string key, string value) { Values[key] = value; Save(); }
        static string Get(string key) { return Values.TryGetValue(key, out var v) ? v : null; }

        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key) ?? defaultValue; }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return int.TryParse(Get(key), out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return float.TryParse(Get(key), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float v) ? v : defaultValue;
        }
        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(s_File));
            File.WriteAllLines(s_File, Values.Select(kv => kv.Key + "\t" + Convert.ToBase64String(Encoding.UTF8.GetBytes(kv.Value))));
        }
    }

    public enum RuntimePlatform { Android = 11 }

    public static class Application
    {
        /// <summary>Where PlayerPrefs and the game's files live; the start names the folder.</summary>
        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "game-data");
        public static int targetFrameRate { get; set; }
        /// <summary>
        /// Always Android in this stub, whatever machine runs it, where Unity reports the platform
        /// the player is actually running on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        /// <summary>
        /// This stub only prints the address, where Unity hands it to the device to open.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
        /// <summary>The game quits as the device's quit does (OnApplicationQuit, then no more frames).</summary>
        public static void Quit() { Engine.Quit(); }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 720;
        public static int height { get; private set; } = 1280;
        public static int sleepTimeout { get; set; }
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        static readonly HashSet<KeyCode> s_Queued = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
        /// <summary>The device's key is pressed and released: GetKeyUp sees it on the next frame.</summary>
        public static void PressKey(KeyCode key) { s_Queued.Add(key); }
        public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }
        internal static void BeginFrame() { s_Up.Clear(); s_Up.UnionWith(s_Queued); s_Queued.Clear(); }
        internal static void Reset() { s_Up.Clear(); s_Queued.Clear(); }
    }

    public struct LayerMask
    {
        static readonly List<string> s_Layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
        public static int NameToLayer(string layerName)
        {
            int i = s_Layers.IndexOf(layerName);
            if (i >= 0) return i;
            // An unknown name is added as a new layer in this stub, where Unity's NameToLayer
            // returns -1 for a name it has no layer for.
            s_Layers.Add(layerName);
            return s_Layers.Count - 1;
        }
    }

    public static class Physics2D
    {
        /// <summary>
        /// These three calls change nothing in this stub, while in Unity they stop or restore
        /// contacts between the given colliders or layers.
        /// </summary>
        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2) { }
        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2, bool ignore) { }
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore) { }
    }

    // A font the text is drawn with; nothing is drawn here, so it is only a name.
    public class Font : Object
    {
        public Font(string name) { this.name = name; }
    }

    public sealed class AudioClip : Object { }
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        bool m_Playing;
        int m_PlayFrame;
        public bool isPlaying { get { return m_Playing && (loop || Time.frameCount == m_PlayFrame); } }
        public void Play() { m_Playing = true; m_PlayFrame = Time.frameCount; }
        public void Stop() { m_Playing = false; }
    }

    public sealed class Camera : Behaviour { }
    public class Collider2D : Behaviour { }
    public class Animator : Behaviour { }
    public class Renderer : Component { }
    public sealed class SpriteRenderer : Renderer
    {
        [SerializeField] Color m_Color = Color.white;
        public Color color { get { return m_Color; } set { m_Color = value; } }
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal System.Collections.IEnumerator m_Root;
        internal readonly Stack<System.Collections.IEnumerator> m_Stack = new Stack<System.Collections.IEnumerator>();
        internal string m_MethodName;
        internal object m_Wait;
        internal int m_YieldFrame;
        internal float m_WaitUntil;
        internal bool m_Done;
    }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSecondsRealtime(float seconds) { m_Seconds = seconds; }
    }
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        /// <summary>
        /// Progress is only ever 0 or 1 in this stub, where Unity also reports values in between
        /// while an operation loads.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
    }
    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }
}
