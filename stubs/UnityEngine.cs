// Stand-in for the Unity engine's scripting types (the host program, not rebuilt): only the members
// that src/ and example/ use, doing what Unity does with them as shared/design.md sets out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public int layer;
        internal bool active = true;
        internal bool destroyed;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public Renderer renderer => GetComponent<Renderer>();
        public IEnumerable<Component> Components => components;

        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        /// <summary>
        /// Matches the whole name only. Unity's GameObject.Find also accepts a path with '/' and
        /// walks the hierarchy; this stub does not.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        /// <summary>
        /// Calls the method on every script of this object, the overload with the argument count
        /// first, a string argument converted to the parameter's type.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
            {
                var m = Engine.Method(b.GetType(), methodName, value == null ? 0 : 1) ?? Engine.Method(b.GetType(), methodName, value == null ? 1 : 0);
                if (m == null) continue;
                received = true;
                var args = m.GetParameters().Select(p => value is string s && p.ParameterType != typeof(string)
                    ? Convert.ChangeType(s, p.ParameterType, CultureInfo.InvariantCulture) : value).ToArray();
                Engine.Message(b, methodName, args);
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public override string ToString() =>
            name + " [" + tag + "] " + (active ? "active" : "inactive") + " at " + transform.position + (layer != 0 ? " layer " + layer : "");
    }

    public class Component
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Renderer renderer => gameObject.renderer;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(string type) => gameObject.GetComponent(type);
        public override string ToString() => GetType().Name;
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
        public override string ToString() => GetType().Name + (enabled ? "" : " (disabled)");
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            var r = new Routine { body = routine };
            Engine.routines.Add(r);
            Engine.Step(r);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Invocation { owner = this, name = methodName, next = Time.time + time, rate = repeatRate });

        public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.owner == this);
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.owner == this && i.name == methodName);
        public bool IsInvoking(string methodName) => Engine.invokes.Any(i => i.owner == this && i.name == methodName);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;
        public Vector3 forward => rotation * Vector3.forward;
        /// <summary>
        /// Gives the angles of the world rotation even under a parent. Unity's localEulerAngles is
        /// relative to the parent's rotation.
        /// </summary>
        public Vector3 localEulerAngles => rotation.eulerAngles;
        public override string ToString() => "Transform rotation " + rotation.eulerAngles + (parent != null ? " in " + parent.name : "");
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        /// <summary>
        /// A plain field, shared by every reader. Unity's renderer.material makes a copy of the
        /// material for this renderer on first access.
        /// </summary>
        public Material material = new Material();
        public override string ToString() => "Renderer " + (enabled ? "on" : "off") + ", " + material;
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1);
        Vector2 scale = new Vector2(1, 1);
        /// <summary>
        /// Keeps one scale and ignores the property name. Unity stores a scale for each texture
        /// property.
        /// </summary>
        public void SetTextureScale(string propertyName, Vector2 value) => scale = value;
        public override string ToString() => "material " + color + " scale " + scale;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public override string ToString() => "BoxCollider " + (enabled ? "on" : "off") + " size " + size;
    }

    /// <summary>A plain orthographic screen mapping: 100 pixels a unit, the camera at the screen's middle.</summary>
    public class Camera : Behaviour
    {
        const float pixelsPerUnit = 100, middleX = 640, middleY = 360;
        public float depth;
        public int cullingMask = -1;

        public static Camera main => Engine.objects
            .Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>
        /// Ignores the camera's rotation, its projection and the real screen size, so a point 1
        /// unit right of the camera always lands at x 740. Unity's result depends on all three.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 p) =>
            new Vector3((p.x - transform.position.x) * pixelsPerUnit + middleX, (p.y - transform.position.y) * pixelsPerUnit + middleY, p.z - transform.position.z);

        public Vector3 ScreenToWorldPoint(Vector3 p) =>
            new Vector3(transform.position.x + (p.x - middleX) / pixelsPerUnit, transform.position.y + (p.y - middleY) / pixelsPerUnit, transform.position.z + p.z);

        public override string ToString() => base.ToString() + " depth " + depth + " cullingMask " + cullingMask;
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
        public override string ToString() => "Light intensity " + Mathf.Text(intensity);
    }

    public class TextMesh : Component
    {
        public string text = "";
        public override string ToString() => "TextMesh \"" + text + "\"";
    }

    public class Sprite { }
    public class GUISkin { }

    public class HideInInspector : Attribute { }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity);

        /// <summary>The nearest enabled BoxCollider of an active object, each an axis-aligned box at its object's position.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float best = maxDistance;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            // Only enabled BoxColliders are tested, as boxes that ignore rotation and scale, and
            // no layer is skipped. Unity's Raycast hits every collider type, turned and scaled,
            // and skips the Ignore Raycast layer.
            foreach (var box in Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<BoxCollider>().Where(b => b.enabled))
            {
                var p = box.transform.position;
                float[] c = { p.x, p.y, p.z }, s = { box.size.x, box.size.y, box.size.z };
                // near starts at 0, so a ray that starts inside a box hits it at distance 0.
                // Unity's Raycast does not detect a collider the ray starts inside.
                float near = 0, far = best;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    float lo = c[i] - s[i] / 2, hi = c[i] + s[i] / 2;
                    if (Math.Abs(d[i]) < 1e-9f)
                    {
                        if (o[i] < lo || o[i] > hi) near = float.PositiveInfinity;
                        continue;
                    }
                    float t1 = (lo - o[i]) / d[i], t2 = (hi - o[i]) / d[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near > far || near > best) continue;
                best = near;
                hitInfo = new RaycastHit { collider = box, point = ray.origin + ray.direction * near };
            }
            return hitInfo.collider != null;
        }
    }

    public enum KeyCode { A, S, Escape }

    public struct Touch
    {
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        internal static readonly List<Touch> touches = new List<Touch>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static bool mouseHeld, mouseDown;

        public static Vector3 mousePosition { get; internal set; }
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;

        internal static void Clear()
        {
            touches.Clear();
            keys.Clear();
            mouseDown = false;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime => Engine.FrameTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message?.ToString());
        public static void LogError(object message) => Engine.Print(message?.ToString());
    }

    public static class Application
    {
        public static void LoadLevel(int index) => Engine.LoadAtFrameEnd(index);
    }

    public class GUILayoutOption { }

    public static class GUI
    {
        public static bool Button(Rect position, string text) => Engine.Button(text);
    }

    public static class GUILayout
    {
        public static bool Button(string text, params GUILayoutOption[] options) => Engine.Button(text);
        public static GUILayoutOption Width(float width) => new GUILayoutOption();
        public static GUILayoutOption Height(float height) => new GUILayoutOption();
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForFixedUpdate : YieldInstruction { }
}
