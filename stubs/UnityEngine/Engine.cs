// Stand-in for the Unity player loop: simulated frames (60 a second, no real sleeping), the
// messages Unity sends (Awake, OnEnable, Start, FixedUpdate, Update, coroutines, LateUpdate,
// OnDisable, OnDestroy, OnApplicationPause, OnApplicationQuit), end-of-frame Destroy, Instantiate,
// and placeholders for the scene and prefab objects that have no asset files here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const int FramesPerSecond = 60;
        const BindingFlags Instance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<Behaviour> s_Behaviours = new List<Behaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> s_PendingDestroy = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
        static readonly Queue<Action> s_Posted = new Queue<Action>();
        static float s_FixedAccumulator;

        // Lengths of the arrays a scene fills, keyed "Type.field"; registered with the scenes.
        public static readonly Dictionary<string, int> SceneArrayLengths = new Dictionary<string, int>();
        // Every exception a callback threw, printed as Unity prints it; the loop goes on.
        public static readonly List<Exception> Exceptions = new List<Exception>();

        /// <summary>Destroys every object and resets time, so a new run starts clean.</summary>
        public static void Reset()
        {
            foreach (var go in s_Objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
            s_Objects.Clear(); s_Behaviours.Clear(); s_Coroutines.Clear(); s_PendingDestroy.Clear();
            s_FixedAccumulator = 0;
            s_Posted.Clear();
            Exceptions.Clear();
            Time.Reset();
            SceneManager.Reset();
            Input.Reset();
            HasQuit = false;
        }

        /// <summary>Runs frames until that much unscaled game time has passed.</summary>
        public static void Run(float seconds)
        {
            int frames = Mathf.RoundToInt(seconds * FramesPerSecond);
            for (int i = 0; i < frames && !HasQuit; i++) Step();
        }

        public static void Step()
        {
            Time.BeginFrame(1f / FramesPerSecond);
            Input.BeginFrame();
            for (int n = s_Posted.Count; n > 0; n--)
            {
                try { s_Posted.Dequeue()(); }
                catch (Exception e) { LogException(e); }
            }
            foreach (var b in s_Behaviours.ToArray())
            {
                if (b.m_Destroyed || b.m_Started || !b.m_Awoken || !b.isActiveAndEnabled) continue;
                b.m_Started = true;
                object result = Call(b, "Start");
                if (result is IEnumerator routine && b is MonoBehaviour mb) StartCoroutine(mb, routine, null);
            }
            s_FixedAccumulator += Time.deltaTime;
            while (Time.timeScale > 0 && s_FixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
            {
                s_FixedAccumulator -= Time.fixedDeltaTime;
                Time.s_InFixedStep = true;
                Broadcast("FixedUpdate");
                Time.s_InFixedStep = false;
                Time.fixedTime += Time.fixedDeltaTime;
            }
            Broadcast("Update");
            RunCoroutines();
            Broadcast("LateUpdate");
            SceneManager.ProcessLoads();
            FlushDestroy();
        }

        /// <summary>Runs an action at the start of the next frame, as a message from outside does.</summary>
        public static void Post(Action action) { s_Posted.Enqueue(action); }

        /// <summary>Sends OnApplicationPause(pause) to every live behaviour, as the device does.</summary>
        public static void Pause(bool pause) { BroadcastAll("OnApplicationPause", pause); }
        public static void Quit() { BroadcastAll("OnApplicationQuit", null); HasQuit = true; }
        /// <summary>Set once the game has quit (the device's quit or Application.Quit): no more frames run.</summary>
        public static bool HasQuit { get; private set; }

        static void Broadcast(string message)
        {
            foreach (var b in s_Behaviours.ToArray())
                if (b.m_Started && !b.m_Destroyed && b.isActiveAndEnabled) Call(b, message);
        }
        static void BroadcastAll(string message, object arg)
        {
            foreach (var b in s_Behaviours.ToArray())
                if (!b.m_Destroyed && b.m_GameObject.activeInHierarchy && b is MonoBehaviour mb) Invoke(mb, message, arg);
        }

        // ------------------------------------------------------------------ messages
        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "." + name;
            if (s_Methods.TryGetValue(key, out var m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(Instance | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            s_Methods[key] = m;
            return m;
        }
        static object Call(Behaviour b, string message)
        {
            MethodInfo m = FindMethod(b.GetType(), message);
            if (m == null || m.GetParameters().Length != 0) return null;
            try { return m.Invoke(b, null); }
            catch (TargetInvocationException e) { LogException(e.InnerException); return null; }
        }
        internal static bool Invoke(MonoBehaviour b, string methodName, object arg)
        {
            MethodInfo m = FindMethod(b.GetType(), methodName);
            if (m == null) return false;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
            return true;
        }
        public static void LogException(Exception e)
        {
            Exceptions.Add(e);
            Debug.LogException(e);
        }
        internal static IEnumerator InvokeLater(MonoBehaviour b, string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Invoke(b, methodName, null);
        }

        // ------------------------------------------------------------------ lifecycle
        internal static void Register(GameObject go) { s_Objects.Add(go); }

        internal static void ComponentAdded(Component c)
        {
            GameObject go = c.m_GameObject;
            if (go.m_Placeholder) Fill(c);
            if (go.m_Asset || !(c is Behaviour b)) return;
            s_Behaviours.Add(b);
            if (go.activeInHierarchy) Wake(b);
        }
        static void Wake(Behaviour b)
        {
            if (!b.m_Awoken) { b.m_Awoken = true; Call(b, "Awake"); }
            if (b.enabled && !b.m_OnEnableCalled && !b.m_Destroyed && b.m_GameObject.activeInHierarchy)
            {
                b.m_OnEnableCalled = true;
                Call(b, "OnEnable");
            }
        }
        static void Sleep(Behaviour b)
        {
            if (b.m_OnEnableCalled) { b.m_OnEnableCalled = false; Call(b, "OnDisable"); }
        }
        static IEnumerable<GameObject> Hierarchy(GameObject go)
        {
            yield return go;
            foreach (var child in go.transform.m_Children.ToArray())
                foreach (var g in Hierarchy(child.gameObject)) yield return g;
        }
        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            if (go.m_Asset) return;
            bool now = go.activeInHierarchy;
            if (now == wasActive) return;
            foreach (var g in Hierarchy(go).ToList())
            {
                foreach (var c in g.m_Components.ToArray())
                {
                    if (!(c is Behaviour b) || b.m_Destroyed) continue;
                    if (now) { if (g.activeInHierarchy) Wake(b); }
                    else
                    {
                        Sleep(b);
                        if (b is MonoBehaviour mb) StopCoroutines(mb, x => true);
                    }
                }
            }
        }
        internal static void ParentChanged(GameObject go, bool wasActive) { ActiveChanged(go, wasActive); }
        internal static void EnabledChanged(Behaviour b)
        {
            if (b.m_GameObject.m_Asset || !b.m_GameObject.activeInHierarchy) return;
            if (b.enabled) Wake(b); else Sleep(b);
        }

        // ------------------------------------------------------------------ finding
        internal static IEnumerable<Object> FindObjectsOfType(Type type)
        {
            foreach (var go in s_Objects.ToArray())
            {
                if (go.m_Destroyed || !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) { yield return go; continue; }
                foreach (var c in go.m_Components.ToArray())
                    if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }
        internal static GameObject FindByName(string name)
        {
            // Only the whole name is compared here, so a name containing slashes finds only an
            // object that carries that exact name. Unity's GameObject.Find treats slashes as a
            // path down the hierarchy.
            return s_Objects.FirstOrDefault(g => !g.m_Destroyed && g.activeInHierarchy && g.name == name);
        }
        /// <summary>Every live object, for the start's show and tap.</summary>
        public static IEnumerable<GameObject> Objects { get { return s_Objects.Where(g => !g.m_Destroyed).ToArray(); } }

        internal static T FindInChildren<T>(Transform t, bool includeInactive)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy) return default(T);
            foreach (var c in t.gameObject.m_Components)
                if (c is T found && !c.m_Destroyed) return found;
            foreach (var child in t.m_Children)
            {
                T found = FindInChildren<T>(child, includeInactive);
                if (found != null) return found;
            }
            return default(T);
        }
        internal static void CollectInChildren<T>(Transform t, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy) return;
            list.AddRange(t.gameObject.m_Components.Where(c => !c.m_Destroyed).OfType<T>());
            foreach (var child in t.m_Children) CollectInChildren(child, includeInactive, list);
        }

        // ------------------------------------------------------------------ coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (owner.m_Destroyed || !owner.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { m_Owner = owner, m_Root = routine, m_MethodName = methodName };
            c.m_Stack.Push(routine);
            s_Coroutines.Add(c);
            Advance(c);
            return c;
        }
        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var c in s_Coroutines.ToArray())
                if (c.m_Owner == (object)owner && which(c)) Finish(c);
        }
        static void Finish(Coroutine c) { c.m_Done = true; s_Coroutines.Remove(c); }

        static void Advance(Coroutine c)
        {
            while (!c.m_Done)
            {
                IEnumerator top = c.m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { LogException(e); Finish(c); return; }
                if (c.m_Done) return;
                if (!more)
                {
                    c.m_Stack.Pop();
                    if (c.m_Stack.Count == 0) { Finish(c); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { c.m_Stack.Push(nested); continue; }
                c.m_Wait = y;
                c.m_YieldFrame = Time.frameCount;
                if (y is WaitForSeconds w) c.m_WaitUntil = Time.time + w.m_Seconds;
                else if (y is WaitForSecondsRealtime r) c.m_WaitUntil = Time.realtimeSinceStartup + r.m_Seconds;
                return;
            }
        }
        static bool Ready(Coroutine c)
        {
            switch (c.m_Wait)
            {
                case WaitForSeconds _: return Time.time >= c.m_WaitUntil;
                case WaitForSecondsRealtime _: return Time.realtimeSinceStartup >= c.m_WaitUntil;
                case Coroutine other: return other.m_Done;
                case AsyncOperation op: return op.isDone;
                case CustomYieldInstruction custom: return !custom.keepWaiting;
                // Any yielded value not listed above, null included, resumes on the next frame's
                // coroutine pass. In Unity, WaitForEndOfFrame resumes at the end of the same
                // frame, and WaitForFixedUpdate resumes after the next FixedUpdate.
                default: return Time.frameCount > c.m_YieldFrame;
            }
        }
        static void RunCoroutines()
        {
            foreach (var c in s_Coroutines.ToArray())
            {
                if (c.m_Done) continue;
                if (c.m_Owner.m_Destroyed) { Finish(c); continue; }
                if (Ready(c)) Advance(c);
            }
        }

        // ------------------------------------------------------------------ destroy
        internal static void QueueDestroy(Object obj, float delay)
        {
            if (ReferenceEquals(obj, null)) return;
            s_PendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }
        static void FlushDestroy()
        {
            foreach (var p in s_PendingDestroy.ToArray())
            {
                if (p.Value > Time.time) continue;
                s_PendingDestroy.Remove(p);
                if (p.Key is GameObject go) DestroyNow(go);
                else if (p.Key is Component c && !(c is Transform)) DestroyComponent(c);
                else p.Key.m_Destroyed = true;
            }
        }
        static void DestroyComponent(Component c)
        {
            if (c.m_Destroyed) return;
            Teardown(c);
            c.m_GameObject.m_Components.Remove(c);
        }
        internal static void DestroyNow(GameObject go)
        {
            if (go.m_Destroyed) return;
            foreach (var child in go.transform.m_Children.ToArray()) DestroyNow(child.gameObject);
            foreach (var c in go.m_Components.ToArray()) Teardown(c);
            go.m_Destroyed = true;
            go.transform.m_Parent?.m_Children.Remove(go.transform);
            s_Objects.Remove(go);
        }
        // OnDisable and OnDestroy, the component's coroutines stop, and it leaves the loop.
        static void Teardown(Component c)
        {
            if (c is Behaviour b)
            {
                Sleep(b);
                if (b.m_Awoken) Call(b, "OnDestroy");
                if (b is MonoBehaviour mb) StopCoroutines(mb, x => true);
                s_Behaviours.Remove(b);
            }
            c.m_Destroyed = true;
        }
        /// <summary>Destroys the scene's objects, all but those kept by DontDestroyOnLoad.</summary>
        internal static void UnloadScene()
        {
            foreach (var go in s_Objects.ToArray())
                if (go.transform.parent == null && !go.m_DontDestroy) DestroyNow(go);
        }

        // ------------------------------------------------------------------ placeholders
        internal static bool CanAdd(Type type)
        {
            return typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && type != typeof(Transform);
        }
        internal static GameObject NewPlaceholder(string name, GameObject parent)
        {
            var go = new GameObject(name, parent != null && parent.m_Asset) { m_Placeholder = true };
            if (parent != null)
            {
                go.m_PlaceholderDepth = parent.m_PlaceholderDepth + 1;
                go.transform.m_Parent = parent.transform;
                parent.transform.m_Children.Add(go.transform);
            }
            return go;
        }
        /// <summary>A scene object: a placeholder whose scene references are filled in.</summary>
        public static GameObject CreateSceneObject(string name) { return NewPlaceholder(name, null); }
        /// <summary>A loaded prefab or other asset with no file here: a blank placeholder.</summary>
        internal static GameObject NewAsset(string name) { return new GameObject(name, true) { m_Placeholder = true }; }

        static bool Serialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsNotSerialized) return false;
            return f.IsPublic || f.GetCustomAttribute<SerializeField>() != null;
        }
        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(Instance | BindingFlags.DeclaredOnly))
                    if (Serialized(f)) yield return f;
        }
        static Object PlaceholderFor(Type type, string name, GameObject owner)
        {
            if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract)
                return (Object)Activator.CreateInstance(type, true);
            if (type == typeof(GameObject)) return NewPlaceholder(name, owner);
            if (type == typeof(Transform)) return NewPlaceholder(name, owner).transform;
            if (CanAdd(type)) return NewPlaceholder(name, owner).AddComponent(type);
            return null;
        }
        // Fills the scene references a component's fields would hold: each empty one gets a
        // placeholder, an array its scene length (SceneArrayLengths) of placeholders.
        static void Fill(Component c)
        {
            GameObject owner = c.m_GameObject;
            if (owner.m_PlaceholderDepth > 4) return;
            foreach (var f in SerializedFields(c.GetType()))
            {
                Type ft = f.FieldType;
                if (ft.IsArray && typeof(Object).IsAssignableFrom(ft.GetElementType()))
                {
                    var array = (Array)f.GetValue(c);
                    if (array == null)
                    {
                        SceneArrayLengths.TryGetValue(f.DeclaringType.Name + "." + f.Name, out int length);
                        array = Array.CreateInstance(ft.GetElementType(), length);
                        f.SetValue(c, array);
                    }
                    for (int i = 0; i < array.Length; i++)
                        if (array.GetValue(i) == null)
                            array.SetValue(PlaceholderFor(ft.GetElementType(), f.Name + "[" + i + "]", owner), i);
                }
                else if (typeof(Object).IsAssignableFrom(ft) && ((Object)f.GetValue(c)) == (object)null)
                {
                    f.SetValue(c, PlaceholderFor(ft, f.Name, owner));
                }
            }
        }

        // ------------------------------------------------------------------ instantiate
        internal static Object Clone(Object original, Transform parent)
        {
            // A ScriptableObject or TextAsset is copied member by member here, so its arrays and
            // other reference fields stay shared with the original, and the copy keeps the
            // original's name. Unity's Instantiate copies the serialized data and appends
            // "(Clone)" to the name.
            if (original is ScriptableObject || original is TextAsset) return original.ShallowCopy();
            GameObject srcRoot = original as GameObject ?? (original as Component)?.gameObject;
            if (srcRoot == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>();
            GameObject root = CloneObject(srcRoot, map);
            root.name = srcRoot.name + "(Clone)";
            if (parent != null) { root.transform.m_Parent = parent; parent.m_Children.Add(root.transform); }
            var all = Hierarchy(root).ToList();
            foreach (var kv in map.ToList())
                if (kv.Key is Component c && !(c is Transform)) CopyFields(c, kv.Value, map);
            foreach (var go in all)
                foreach (var c in go.m_Components.ToArray())
                {
                    if (c is Transform) continue;
                    if (go.m_Placeholder) Fill(c);
                    if (c is Behaviour b) s_Behaviours.Add(b);
                }
            foreach (var go in all)
                if (go.activeInHierarchy)
                    foreach (var c in go.m_Components.ToArray())
                        if (c is Behaviour b) Wake(b);
            return map[original];
        }
        static GameObject CloneObject(GameObject src, Dictionary<Object, Object> map)
        {
            var dst = new GameObject(src.name)
            {
                m_ActiveSelf = src.m_ActiveSelf, m_Placeholder = src.m_Placeholder,
                m_PlaceholderDepth = src.m_PlaceholderDepth, tag = src.tag, layer = src.layer,
            };
            map[src] = dst;
            map[src.transform] = dst.transform;
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.localRotation = src.transform.localRotation;
            dst.transform.localScale = src.transform.localScale;
            foreach (var c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.m_GameObject = dst;
                dst.m_Components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in src.transform.m_Children.ToArray())
            {
                GameObject cc = CloneObject(child.gameObject, map);
                cc.transform.m_Parent = dst.transform;
                dst.transform.m_Children.Add(cc.transform);
            }
            return dst;
        }
        // Copies what Unity serializes: public and [SerializeField] fields; references into the
        // cloned hierarchy point at the clones.
        static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map)
        {
            if (src is Behaviour sb) ((Behaviour)dst).enabled = sb.enabled;
            foreach (var f in SerializedFields(src.GetType()))
                if (SerializedType(f.FieldType)) f.SetValue(dst, CopyValue(f.GetValue(src), map));
        }
        static bool SerializedType(Type t)
        {
            if (t.IsArray) return SerializedType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return SerializedType(t.GetGenericArguments()[0]);
            return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (t.IsClass && t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t));
        }
        static readonly MethodInfo s_MemberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var mapped) ? mapped : o;
                case string _: return v;
                case Array a:
                    var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
                    return copy;
                case IList list when v.GetType().IsGenericType:
                    var newList = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var item in list) newList.Add(CopyValue(item, map));
                    return newList;
                // An instance of a serializable class is copied with MemberwiseClone here, so
                // arrays, lists and other references inside it stay shared between the original
                // and the clone. Unity's Instantiate copies such nested data by value through
                // serialization.
                default: return v.GetType().IsValueType ? v : s_MemberwiseClone.Invoke(v, null);
            }
        }
    }
}
