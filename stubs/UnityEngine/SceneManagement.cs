// Stand-in for Unity's scene loading. There are no scene files: the start registers each scene
// by name with the code that builds its objects, and loading one destroys the objects of the
// scene before (all but DontDestroyOnLoad) and builds the new one at the end of a frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
        static readonly List<KeyValuePair<string, AsyncOperation>> s_Pending = new List<KeyValuePair<string, AsyncOperation>>();
        static string s_Active = string.Empty;

        /// <summary>Names a scene and the code that builds its objects.</summary>
        public static void Register(string sceneName, Action build) { s_Scenes[sceneName] = build; }

        public static Scene GetActiveScene() { return new Scene { name = s_Active }; }
        public static void LoadScene(string sceneName) { LoadSceneAsync(sceneName); }
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (!s_Scenes.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            var op = new AsyncOperation();
            s_Pending.Add(new KeyValuePair<string, AsyncOperation>(sceneName, op));
            return op;
        }
        internal static void ProcessLoads()
        {
            var loads = s_Pending.ToArray();
            s_Pending.Clear();
            foreach (var load in loads)
            {
                Engine.UnloadScene();
                s_Active = load.Key;
                s_Scenes[load.Key]();
                load.Value.isDone = true;
            }
        }
        internal static void Reset() { s_Pending.Clear(); s_Active = string.Empty; }
    }
}
