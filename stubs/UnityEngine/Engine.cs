// Stands in for the Unity player loop: lifecycle messages, coroutines, destruction, triggers and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // Host entry: Engine.RunFrame(dt) runs one frame (start, triggers, Update, coroutines, LateUpdate,
    // end of frame, pending destroys); Engine.Reset() ends every object and restarts time; an exception that
    // a game callback throws is logged as Unity does and the frame goes on; QuitRequested tells the host that
    // the game called Application.Quit.
    public static class Engine
    {
        public static bool QuitRequested { get; internal set; }
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static (string name, LoadSceneMode mode, AsyncOperation op)? sceneToLoad;

        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.frameCount++;
            if (sceneToLoad is var (name, mode, op))
            {
                sceneToLoad = null;
                if (mode == LoadSceneMode.Single) foreach (var r in roots.ToArray()) if (!r.kept) DestroyNow(r);
                op.isDone = true;
                SceneManager.Loaded(name);
            }
            behaviours.RemoveAll(b => !(b.listed = b.live));
            var now = behaviours.ToArray();
            foreach (var b in now) if (b.live && !b.started) { b.started = true; Call(b, "Start", null); }
            Triggers();
            foreach (var b in now) if (b.live && b.started) Call(b, "Update", null);
            Resume(false);
            foreach (var b in behaviours.ToArray()) if (b.live && b.started) Call(b, "LateUpdate", null);
            Resume(true);
            var due = doomed.ToArray();
            doomed.Clear();
            foreach (var d in due) DestroyNow(d);
        }

        public static void Reset()
        {
            foreach (var r in roots.ToArray()) DestroyNow(r);
            roots.Clear(); coroutines.Clear(); behaviours.Clear(); doomed.Clear(); touching.Clear();
            sceneToLoad = null;
            QuitRequested = false;
            Time.time = Time.deltaTime = 0;
            Time.frameCount = 0;
        }

        internal static IEnumerable<GameObject> AllObjects()
        {
            var stack = new Stack<Transform>(roots.Select(r => r.transform).Reverse());
            while (stack.Count > 0)
            {
                var t = stack.Pop();
                if (t.destroyed) continue;
                yield return t.go;
                for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
            }
        }

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1 && !x.ContainsGenericParameters);
            return methods[(type, name)] = m;
        }

        // Calls a message method if the behaviour has one; false when it has none.
        internal static bool Call(MonoBehaviour b, string name, object arg)
        {
            var m = Find(b.GetType(), name);
            if (m == null) return false;
            try
            {
                var ps = m.GetParameters();
                var r = m.Invoke(b, ps.Length == 0 ? null : new[] { arg });
                // Only Start may return an IEnumerator that is run as a coroutine in this stub;
                // Unity also runs the enumerator returned by messages such as OnTriggerEnter,
                // which here is never started.
                if (r is IEnumerator e && name == "Start") b.StartCoroutine(e);
            }
            catch (Exception ex) { Fail(ex is TargetInvocationException t && t.InnerException != null ? t.InnerException : ex); }
            return true;
        }
        internal static void Fail(Exception ex) => Debug.LogException(ex);

        internal static bool Send(GameObject go, string name, object arg)
        {
            bool any = false;
            foreach (var c in go.comps.ToArray())
                if (c is MonoBehaviour b && !b.destroyed) any |= Call(b, name, arg);
            return any;
        }

        // Awake once the object is active, then OnEnable/OnDisable to follow enabled and activeInHierarchy.
        internal static void Wake(MonoBehaviour b)
        {
            if (b.go.asset || !b.go.activeInHierarchy) return;
            if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
            Refresh(b);
        }
        internal static void Refresh(MonoBehaviour b)
        {
            if (!b.awoken) return;
            bool want = !b.destroyed && b.enabled && b.go.activeInHierarchy;
            if (want == b.live) return;
            b.live = want;
            if (want && !b.listed) { b.listed = true; behaviours.Add(b); }
            Call(b, want ? "OnEnable" : "OnDisable", null);
        }
        internal static void Sync(GameObject go)
        {
            if (go.asset) return;
            bool active = go.activeInHierarchy;
            foreach (var c in go.comps.ToArray())
                if (c is MonoBehaviour b && !b.destroyed)
                {
                    if (active) Wake(b); else { Refresh(b); b.StopAllCoroutines(); }
                }
            foreach (var ch in go.transform.children.ToArray()) if (ch.go.activeSelf) Sync(ch.go);
        }

        internal static void Destroy(Object obj) { if (!(obj is null)) doomed.Add(obj); }
        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject g)
            {
                foreach (var c in g.comps.ToArray()) if (!(c is Transform)) DestroyNow(c);
                foreach (var ch in g.transform.children.ToArray()) DestroyNow(ch.go);
                var p = g.transform.parentT;
                if (p != null) p.children.Remove(g.transform); else roots.Remove(g);
                g.transform.destroyed = g.destroyed = true;
            }
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted.");
            else if (obj is Component c)
            {
                if (c is MonoBehaviour b)
                {
                    b.destroyed = true;
                    Refresh(b);
                    b.StopAllCoroutines();
                    if (b.awoken) Call(b, "OnDestroy", null);
                }
                c.destroyed = true;
                c.go.comps.Remove(c);
            }
            else obj.destroyed = true;
        }

        internal static void Step(Coroutine co)
        {
            while (!co.done)
            {
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { co.done = true; Fail(ex); return; }
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) co.done = true;
                    continue;
                }
                if (top.Current is IEnumerator inner) { co.stack.Push(inner); continue; }
                co.wait = top.Current;
                co.frame = Time.frameCount;
                if (co.wait is WaitForSeconds w) co.until = Time.time + w.seconds;
                return;
            }
        }
        static void Resume(bool endOfFrame)
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.done || co.owner.destroyed || !co.owner.go.activeInHierarchy) { co.done = true; continue; }
                if ((co.wait is WaitForEndOfFrame) != endOfFrame) continue;
                bool ready = co.wait switch
                {
                    WaitForEndOfFrame _ => true,
                    WaitForSeconds _ => Time.time >= co.until && co.frame < Time.frameCount,
                    AsyncOperation a => a.isDone && co.frame < Time.frameCount,
                    Coroutine c => c.done,
                    _ => co.frame < Time.frameCount,
                };
                if (ready) Step(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        // OnTriggerEnter/OnTriggerExit between overlapping colliders, one of them a trigger and one with a Rigidbody.
        static void Triggers()
        {
            // Triggers are checked once per RunFrame in this stub, and OnTriggerStay is never
            // sent, unlike Unity, which tests triggers in each fixed physics step and also sends
            // OnTriggerStay.
            var all = AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if ((a.isTrigger || b.isTrigger) && (a.attachedRigidbody != null || b.attachedRigidbody != null) && a.Overlaps(b))
                    {
                        now.Add((a, b));
                        if (!touching.Contains((a, b))) { Send(a.go, "OnTriggerEnter", b); Send(b.go, "OnTriggerEnter", a); }
                    }
                }
            foreach (var (a, b) in touching)
                if (!now.Contains((a, b)) && !a.destroyed && !b.destroyed) { Send(a.go, "OnTriggerExit", b); Send(b.go, "OnTriggerExit", a); }
            touching = now;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float unscaledTime => time;
        /// <summary>
        /// Game time advanced only by RunFrame deltas in this stub, unlike Unity, where
        /// realtimeSinceStartup is real clock time since the player started.
        /// </summary>
        public static float realtimeSinceStartup => time;
        public static int frameCount { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1280 by 720 in this stub, unlike Unity, which reports the current screen or
        /// window size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }
    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Application
    {
        /// <summary>
        /// targetFrameRate, runInBackground and Screen.sleepTimeout are only stored in this stub;
        /// Unity applies them to frame pacing, running without focus and screen dimming, while here
        /// the host sets the pace by calling RunFrame.
        /// </summary>
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        /// <summary>
        /// Always ChineseSimplified in this stub, unlike Unity, which reports the language of the
        /// operating system.
        /// </summary>
        public static SystemLanguage systemLanguage => SystemLanguage.ChineseSimplified;
        public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\');
        public static string streamingAssetsPath => System.IO.Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        /// <summary>
        /// Both paths lie in the program folder in this stub; in Unity persistentDataPath is a
        /// per-user writable folder chosen by the platform.
        /// </summary>
        public static string persistentDataPath => System.IO.Path.Combine(AppContext.BaseDirectory, "PersistentData");
        /// <summary>
        /// Only raises QuitRequested for the host, unlike Unity, which closes the player.
        /// </summary>
        public static void Quit() => Engine.QuitRequested = true;
    }

    // No pointer, touch or key: the player's taps arrive as OnClick messages.
    public static class Input
    {
        public static Vector3 mousePosition => Vector3.zero;
        public static int touchCount => 0;
        public static Touch GetTouch(int index) => throw new ArgumentException("Index out of bounds.");
        public static bool GetKeyDown(KeyCode key) => false;
    }
    public enum KeyCode { None = 0, Escape = 27 }
    public struct Touch
    {
        public Vector2 position { get; }
        public TouchPhase phase { get; }
    }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    // Kept in the file named by the PLAYERPREFS_FILE variable, else PlayerPrefs.json beside the program.
    public static class PlayerPrefs
    {
        /// <summary>
        /// Each value type has its own dictionary, so one key can hold an int, a float and a string
        /// at once in this stub; Unity keeps one value per key, and a Set of another type replaces
        /// it.
        /// </summary>
        class Store { public Dictionary<string, int> ints = new(); public Dictionary<string, float> floats = new(); public Dictionary<string, string> strings = new(); }
        static readonly JsonSerializerOptions json = new JsonSerializerOptions { IncludeFields = true };
        static string File => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? System.IO.Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        static Store Read() => System.IO.File.Exists(File) ? JsonSerializer.Deserialize<Store>(System.IO.File.ReadAllText(File), json) : new Store();
        static void Write(Action<Store> change) { var s = Read(); change(s); System.IO.File.WriteAllText(File, JsonSerializer.Serialize(s, json)); }
        public static int GetInt(string key, int defaultValue = 0) => Read().ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Read().strings.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Write(s => s.ints[key] = value);
        public static void SetString(string key, string value) => Write(s => s.strings[key] = value);
        public static float GetFloat(string key, float defaultValue = 0) => Read().floats.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetFloat(string key, float value) => Write(s => s.floats[key] = value);
        // Every change is written at once.
        public static void Save() { }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("[Warning] " + message);
        /// <summary>
        /// The context object is ignored in this stub; Unity uses it to point at that object in the
        /// editor.
        /// </summary>
        public static void LogWarning(object message, Object context) => LogWarning(message);
        public static void LogError(object message) => Console.WriteLine("[Error] " + message);
        public static void LogException(Exception exception) => Console.WriteLine("[Exception] " + exception);
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    // A loaded scene holds its prefab's objects (else it is empty); a Single load ends every root object not kept with DontDestroyOnLoad.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => LoadSceneAsync(sceneName, mode);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            var op = new AsyncOperation();
            Engine.sceneToLoad = (sceneName, mode, op);
            return op;
        }
        internal static void Loaded(string name)
        {
            // A scene's objects are those of the prefab Resources/Scenes/<name>, when there is one.
            if (Resources.Load("Scenes/" + name) is GameObject content) Object.Instantiate(content).name = content.name;
        }
    }
}
