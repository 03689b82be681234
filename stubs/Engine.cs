// Stand-in for the Unity engine's player loop (the host program, not rebuilt): it holds the scene's
// objects and runs frames in the order that shared/design.md gives. example/ and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        public static readonly List<string> Output = new List<string>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static int frame;
        static int pendingScene = -1;
        static string clickLabel;
        static bool inGUI;

        public static IReadOnlyList<GameObject> Objects => objects;
        public static int Scene { get; private set; } = -1;

        public static void Register(int scene, Action build) => builders[scene] = build;

        /// <summary>Replaces the scene now with the one that the builder of n makes.</summary>
        public static void Load(int n)
        {
            Clear();
            Scene = n;
            builders[n]();
        }

        static void Clear()
        {
            pendingScene = -1;
            foreach (var b in Scripts()) if (b.awoken) Message(b, "OnDestroy");
            foreach (var o in objects) o.destroyed = true;
            objects.Clear();
            routines.Clear();
            invokes.Clear();
        }

        internal static void LoadAtFrameEnd(int n) => pendingScene = n;

        /// <summary>Back to an empty world at time 0, for a test's own start.</summary>
        public static void Reset()
        {
            Clear();
            Scene = -1;
            frame = 0;
            Time.time = 0;
            Input.Clear();
            clickLabel = null;
            Output.Clear();
            AndroidJavaObject.Calls.Clear();
        }

        public static void Print(string line)
        {
            Output.Add(line);
            Console.WriteLine(line);
        }

        public static void PressKey(KeyCode key) => Input.keys.Add(key);
        public static void Touch(Vector2 delta) => Input.touches.Add(new Touch { deltaPosition = delta });
        public static void Click(string label) => clickLabel = label;

        public static void Mouse(float x, float y, string action)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            if (action == "down") Input.mouseHeld = Input.mouseDown = true;
            else if (action == "up") Input.mouseHeld = false;
            else if (action != "move") throw new ArgumentException("mouse takes down, move or up");
        }

        internal static bool Button(string label)
        {
            if (!inGUI || clickLabel != label) return false;
            clickLabel = null;
            return true;
        }

        public static void Frame()
        {
            // Awake waits for the next Frame and for the object to be active in the hierarchy. In
            // Unity, a component added to an active object, or loaded with one, wakes at once.
            foreach (var b in Scripts())
                if (!b.awoken && b.gameObject.activeInHierarchy) { b.awoken = true; Message(b, "Awake"); }
            foreach (var b in Scripts())
                if (b.awoken && !b.started && Live(b)) { b.started = true; Message(b, "Start"); }
            if (Input.mouseDown && Camera.main != null)
            {
                var cam = Camera.main;
                var ray = new Ray(cam.ScreenToWorldPoint(Input.mousePosition), cam.transform.forward);
                if (Physics.Raycast(ray, out RaycastHit hit))
                    foreach (var b in hit.collider.gameObject.components.OfType<MonoBehaviour>().ToList())
                        if (Live(b)) Message(b, "OnMouseDown");
            }
            // FixedUpdate runs exactly once per frame here. Unity runs it as many times as the
            // fixed timestep fits into the elapsed time, which may be none or several.
            Each("FixedUpdate");
            Resume(true);
            Each("Update");
            foreach (var inv in invokes.ToList())
            {
                if (!invokes.Contains(inv) || Time.time + 1e-4f < inv.next) continue;
                inv.next += inv.rate;
                Message(inv.owner, inv.name);
            }
            Resume(false);
            inGUI = true;
            // OnGUI is called once per frame here. Unity calls it once for each GUI event, so at
            // least for layout and for repaint.
            Each("OnGUI");
            inGUI = false;
            Input.Clear();
            clickLabel = null;
            frame++;
            Time.time = (float)(frame * (double)FrameTime);
            if (pendingScene >= 0) Load(pendingScene);
        }

        static List<MonoBehaviour> Scripts() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        static bool Live(MonoBehaviour b) => b.enabled && !b.gameObject.destroyed && b.gameObject.activeInHierarchy;

        static void Each(string name)
        {
            foreach (var b in Scripts())
                if (b.started && Live(b)) Message(b, name);
        }

        static void Resume(bool fixedStep)
        {
            foreach (var r in routines.ToList())
                if (routines.Contains(r) && r.frame < frame && r.fixedStep == fixedStep && Time.time + 1e-4f >= r.until)
                    Step(r);
        }

        /// <summary>Runs a coroutine on to its next yield and notes what it waits for.</summary>
        internal static void Step(Routine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { Debug.LogError(e); more = false; }
            if (!more) { routines.Remove(r); return; }
            r.frame = frame;
            r.fixedStep = r.body.Current is WaitForFixedUpdate;
            r.until = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }

        internal static MethodInfo Method(Type type, string name, int argCount)
        {
            if (!methods.TryGetValue((type, name, argCount), out var found))
            {
                for (var t = type; t != null && found == null; t = t.BaseType)
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argCount);
                methods[(type, name, argCount)] = found;
            }
            return found;
        }

        /// <summary>Calls a message method as Unity does: an exception is logged and the frame goes on.</summary>
        internal static void Message(MonoBehaviour b, string name, params object[] args)
        {
            var m = Method(b.GetType(), name, args.Length);
            if (m == null) return;
            try
            {
                if (m.Invoke(b, args) is IEnumerator e) b.StartCoroutine(e);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }

    internal class Routine
    {
        public IEnumerator body;
        public int frame;
        public bool fixedStep;
        public float until;
    }

    internal class Invocation
    {
        public MonoBehaviour owner;
        public string name;
        public float next;
        public float rate;
    }
}
