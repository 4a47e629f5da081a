// Stand-in for the Unity player: the frame loop, the scenes of the build settings, time, logs,
// the mouse and the few static services that the game's scripts call. Host is not Unity's API:
// it is how the host program (example/) and the tests drive the stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal class Later { public MonoBehaviour owner; public string method; public double due; }
        internal class Routine { public MonoBehaviour owner; public IEnumerator steps; public double until; public int afterFrame; }

        /// <summary>The length of a frame that the host runs.</summary>
        public const float Step = 0.125f;
        /// <summary>The scene builders, by build index.</summary>
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        /// <summary>Set by Application.Quit.</summary>
        public static bool quit;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Later> invokes = new List<Later>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static double time;
        internal static int frame, activeScene = -1, pendingScene = -1;
        internal static AsyncOperation pendingLoad;
        static bool building;

        /// <summary>Runs one frame: a pending scene load, time, Start, Update, due Invokes, coroutines.</summary>
        public static void Frame(float seconds = Step)
        {
            frame++;
            if (pendingScene >= 0) Load();
            // Time moves by the given seconds, 0.125 by default, times timeScale, unlike Unity,
            // where deltaTime follows the real length of each frame.
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            foreach (var c in Live()) if (!c.started && Running(c)) { c.started = true; Send(c, "Start"); }
            foreach (var c in Live()) if (c.started && Running(c)) Send(c, "Update");
            foreach (var later in invokes.Where(i => i.due <= time).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(later);
                if (!(later.owner == null)) Send(later.owner, later.method);
            }
            foreach (var r in routines.ToList())
            {
                // A routine stops only when its owner is destroyed. Unity stops coroutines when
                // their object is deactivated, but here a routine keeps running while its object
                // is inactive.
                if (r.owner == null) routines.Remove(r);
                else if (time >= r.until && frame > r.afterFrame) Resume(r);
            }
        }

        /// <summary>Runs frames for that many seconds.</summary>
        public static void Wait(float seconds)
        {
            for (float passed = 0; passed < seconds; passed += Step) Frame();
        }

        /// <summary>For tests: drops every object, the prefs in memory, time and input.</summary>
        public static void Reset()
        {
            foreach (var g in roots.ToList()) g.Remove();
            invokes.Clear();
            routines.Clear();
            PlayerPrefs.Clear();
            Input.Reset();
            time = frame = 0;
            activeScene = pendingScene = -1;
            Time.timeScale = 1;
            quit = false;
        }

        /// <summary>Takes an object out of the scene, as a prefab that only Instantiate copies.</summary>
        public static void Prefab(GameObject prefab) => roots.Remove(prefab);

        /// <summary>The active objects of the scene, parents before children.</summary>
        public static IEnumerable<GameObject> Active() => roots.ToList().SelectMany(g => g.Tree(true));

        static List<Component> Live() => Active().SelectMany(g => g.components).ToList();

        static bool Running(Component c) => !(c == null) && c.gameObject.activeInHierarchy;

        static void Load()
        {
            int index = pendingScene;
            pendingScene = -1;
            foreach (var g in roots.Where(g => !g.keep).ToList()) g.Remove();
            activeScene = index;
            building = true;
            try { scenes[index](); }
            finally { building = false; }
            Wake(roots.ToArray());
            if (pendingLoad != null) pendingLoad.progress = 1;
            pendingLoad = null;
        }

        /// <summary>Awake, then OnEnable, for what has just become active in the scene.</summary>
        internal static void Wake(params GameObject[] tops)
        {
            if (building) return;
            var found = tops.Where(g => roots.Contains(g.Root) && g.activeInHierarchy)
                .SelectMany(g => g.Tree(true)).SelectMany(g => g.components).ToList();
            foreach (var c in found) if (!c.awoken && Running(c)) { c.awoken = true; Send(c, "Awake"); }
            foreach (var c in found) if (!c.enabledSeen && Running(c)) { c.enabledSeen = true; Send(c, "OnEnable"); }
        }

        internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            var map = new Dictionary<object, object>();
            var copy = Clone(original, map);
            foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                for (var type = c.GetType(); type != null; type = type.BaseType)
                    foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(c, Point(f.GetValue(c), map));
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.parent = parent;
            Wake(copy);
            return copy;
        }

        static GameObject Clone(GameObject original, Dictionary<object, object> map)
        {
            var copy = new GameObject(original.name, original.transform is RectTransform) { tag = original.tag, active = original.active };
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var c in original.components)
            {
                // The copy keeps every field of the original, private and unserialized ones too,
                // unlike Unity's Instantiate, which copies only serialized data.
                var k = (Component)c.Clone();
                k.awoken = k.started = k.enabledSeen = false;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (var t in original.transform.children) Clone(t.gameObject, map).transform.parent = copy.transform;
            return copy;
        }

        /// <summary>A field of a copy that pointed into the original's tree points into the copy.</summary>
        static object Point(object value, Dictionary<object, object> map)
        {
            if (value != null && map.TryGetValue(value, out var copy)) return copy;
            if (!(value is Object[] array)) return value;
            var copied = (Object[])array.Clone();
            for (int i = 0; i < copied.Length; i++) copied[i] = (Object)Point(array[i], map);
            return copied;
        }

        /// <summary>Calls a message by name, whatever its access; none is nothing.</summary>
        internal static object Send(Component c, string method, params object[] args)
        {
            var m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return null;
            try { return m.Invoke(c, args.Length == 0 ? null : args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        internal static void Run(Routine r)
        {
            routines.Add(r);
            Resume(r);
        }

        static void Resume(Routine r)
        {
            if (!r.steps.MoveNext()) { routines.Remove(r); return; }
            r.until = r.steps.Current is WaitForSeconds w ? time + w.seconds : 0;
            r.afterFrame = frame;
        }
    }

    public enum RuntimePlatform { WindowsPlayer, Android }

    public static class Application
    {
        /// <summary>
        /// A fixed version, unlike Unity, which reports the version set in the player settings.
        /// </summary>
        public static string version => "1.0";
        /// <summary>
        /// Always Android, unlike Unity, which reports the platform the player actually runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static void LoadLevel(int index) => SceneManager.LoadScene(index);
        /// <summary>
        /// Only sets Host.quit, so the program goes on running, unlike Unity, which closes the
        /// player.
        /// </summary>
        public static void Quit() => Host.quit = true;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Mathf
    {
        public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
    }

    /// <summary>The mouse; the host presses, moves and releases its buttons between frames.</summary>
    public static class Input
    {
        static readonly bool[] held = new bool[3];
        static readonly int[] pressFrame = new int[3];

        public static Vector3 mousePosition { get; private set; }
        public static bool GetMouseButton(int button) => held[button];
        public static bool GetMouseButtonDown(int button) => held[button] && pressFrame[button] == Host.frame;

        public static void Press(int button, float x, float y)
        {
            Move(x, y);
            held[button] = true;
            pressFrame[button] = Host.frame + 1;
        }
        public static void Move(float x, float y) => mousePosition = new Vector3(x, y, 0);
        public static void Release(int button) => held[button] = false;

        internal static void Reset()
        {
            Array.Clear(held);
            mousePosition = new Vector3();
        }
    }

    public sealed class AsyncOperation
    {
        public float progress { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    /// <summary>Loads happen at the next frame, through the builder registered for the index.</summary>
    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { buildIndex = Host.activeScene };
        public static void LoadScene(int sceneBuildIndex) => Host.pendingScene = sceneBuildIndex;

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            LoadScene(sceneBuildIndex);
            return Host.pendingLoad = new AsyncOperation();
        }
    }
}
