// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.Advertisements): the object tree,
// Unity's message order, Invoke and coroutines on game time, PlayerPrefs kept in a file, a scene table for
// LoadLevel, and keys, touches and raycasts fed by the start. No renderer, physics or sound output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // What the start (host) drives: frames, scenes, input, the PlayerPrefs file and the Random seed.
    public static class Engine
    {
        public const float FrameTime = 1f / 30f;
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> ToDestroy = new List<Object>();
        internal static string pendingLevel;
        public static int Building;
        public static bool QuitRequested;
        public static Action<string> Print = Console.WriteLine;
        static GameObject PointerTarget;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static Touch[] touches = new Touch[0];
        static readonly List<Action> later = new List<Action>();

        // Runs at the start of the next frame: a plug-in's answer that arrives after the call returns.
        public static void Later(Action a) { later.Add(a); }

        public static void Reset(string prefsFile, int seed)
        {
            foreach (var o in Objects.ToArray()) o.destroyed = true;
            Objects.Clear(); Behaviours.Clear(); ToDestroy.Clear();
            pendingLevel = null; Building = 0; QuitRequested = false; PointerTarget = null;
            keysDown.Clear(); touches = new Touch[0]; later.Clear(); pointed.Clear(); GUI.Labels.Clear();
            Time.timeScale = 1f; Time.time = 0f; Time.frameCount = 0;
            Random.InitState(seed);
            PlayerPrefs.Open(prefsFile);
        }

        // Builds a scene from the table: objects are made first, then woken in creation order, as a scene load would.
        public static void Build(string name, bool additive)
        {
            Action build;
            if (!Scenes.TryGetValue(name, out build)) { Print("Scene '" + name + "' couldn't be loaded: not in the scene table"); return; }
            if (!additive)
                foreach (var o in Objects.ToArray())
                    if (o.transform.parent == null && !o.keep) Object.DestroyNow(o);
            Building++;
            int first = Behaviours.Count;
            try { build(); }
            finally { Building--; }
            if (Building == 0) { WakeAll(first); Flush(); }
        }

        static void Flush()
        {
            foreach (var o in ToDestroy.ToArray()) Object.DestroyNow(o);
            ToDestroy.Clear();
        }

        internal static void WakeAll(int first)
        {
            foreach (var b in Behaviours.Skip(first).ToArray())
                if (b && !b.awoken && b.gameObject.activeInHierarchy) b.Wake();
        }

        public static void LoadScene(string name) { Build(name, false); }

        public static void PressKey(KeyCode key) { keysDown.Add(key); }
        public static void AddTouch(Touch t) { touches = touches.Concat(new[] { t }).ToArray(); }

        // Puts an object under the pointer: it gets a screen point of its own, where raycasts hit it.
        static readonly List<GameObject> pointed = new List<GameObject>();
        public static Vector2 PointAt(GameObject o)
        {
            PointerTarget = o;
            if (!pointed.Contains(o)) pointed.Add(o);
            return new Vector2(100 + 10 * pointed.IndexOf(o), 200);
        }
        internal static GameObject Under(Vector3 p)
        {
            int i = (int)Math.Round((p.x - 100) / 10);
            return p.y == 200 && i >= 0 && i < pointed.Count ? pointed[i] : PointerTarget;
        }

        // One frame of 1/30 s game time: Start, Update, invokes, coroutines, OnGUI, then destroys and level loads.
        public static void Step()
        {
            // deltaTime is always 1/30 s scaled by timeScale here, and Application.targetFrameRate
            // has no effect; Unity measures each frame's real duration.
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            var calls = later.ToArray(); later.Clear();
            foreach (var a in calls) a();
            foreach (var b in Behaviours.ToArray())
                if (b && b.awoken && !b.started && b.Framed && b.isActiveAndEnabled) { b.started = true; b.Call("Start"); }
            foreach (var b in Behaviours.ToArray())
                if (b && b.started && b.isActiveAndEnabled) b.Call("Update");
            foreach (var b in Behaviours.ToArray())
                if (b) b.RunTimers();
            GUI.Labels.Clear();
            foreach (var b in Behaviours.ToArray())
                if (b && b.started && b.isActiveAndEnabled) b.Call("OnGUI");
            Flush();
            keysDown.Clear(); touches = new Touch[0];
            if (pendingLevel != null) { var l = pendingLevel; pendingLevel = null; LoadScene(l); }
            // Changed PlayerPrefs reach the file after every frame here, while Unity writes them
            // only on PlayerPrefs.Save or when the application quits.
            PlayerPrefs.Save();
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames && !QuitRequested; i++) Step();
        }

        public static void Pause(bool pause)
        {
            foreach (var b in Behaviours.ToArray())
                if (b && b.isActiveAndEnabled) b.Call("OnApplicationPause", pause);
        }

        public static IEnumerable<GameObject> AllObjects() { return Objects.Where(o => o); }
    }

    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object ob ? this == ob : (o == null && !this); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name; }

        public static void Destroy(Object o) { if (o) Engine.ToDestroy.Add(o); }
        public static void DestroyImmediate(Object o) { if (o) DestroyNow(o); }
        public static void DontDestroyOnLoad(Object o)
        {
            var go = o as GameObject ?? (o as Component)?.gameObject;
            if (go) go.keep = true;
        }

        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is Component c)
            {
                if (c is MonoBehaviour mb) mb.Remove();
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            var go = o as GameObject;
            if (go == null) { o.destroyed = true; return; }
            foreach (var ch in go.transform.children.ToArray()) DestroyNow(ch.gameObject);
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray()) mb.Remove();
            foreach (var c2 in go.components) c2.destroyed = true;
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            go.destroyed = true;
            Engine.Objects.Remove(go);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var o in Engine.AllObjects())
                if (o.activeInHierarchy) { var c = o.GetComponent<T>(); if (c) return c; }
            return null;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf_ = true;
        internal bool keep;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.Objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return activeSelf_; } }
        public bool activeInHierarchy { get { return activeSelf_ && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public string Path() { return transform.parent == null ? name : transform.parent.gameObject.Path() + "/" + name; }

        public void SetActive(bool value)
        {
            if (activeSelf_ == value || destroyed) return;
            bool before = activeInHierarchy;
            activeSelf_ = value;
            if (before == activeInHierarchy) return;
            var list = new List<MonoBehaviour>();
            Collect(this, list);
            foreach (var b in list)
            {
                if (!b) continue;
                if (value)
                {
                    if (Engine.Building > 0) continue;
                    if (!b.awoken) b.Wake();
                    else if (b.enabled_) b.Live(true);
                }
                else
                {
                    b.StopAllCoroutines();
                    b.Live(false);
                }
            }
        }

        static void Collect(GameObject g, List<MonoBehaviour> list)
        {
            list.AddRange(g.components.OfType<MonoBehaviour>());
            foreach (var c in g.transform.children.ToArray())
                if (c.gameObject.activeSelf_) Collect(c.gameObject, list);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type t)
        {
            var c = (Component)Activator.CreateInstance(t);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb)
            {
                Engine.Behaviours.Add(mb);
                if (Engine.Building == 0 && activeInHierarchy) mb.Wake();
            }
            return c;
        }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string method, SendMessageOptions o) { SendMessage(method, null, o); }
        public void SendMessage(string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string method, object value, SendMessageOptions options)
        {
            bool found = false;
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
                if (b.Call(method, value)) found = true;
            if (!found && options == SendMessageOptions.RequireReceiver)
                Engine.Print("SendMessage " + method + " has no receiver! (" + Path() + ")");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public void SendMessage(string method) { gameObject.SendMessage(method); }
        public void SendMessage(string method, object value) { gameObject.SendMessage(method, value); }
        public void SendMessage(string method, object value, SendMessageOptions o) { gameObject.SendMessage(method, value, o); }
        public void SendMessage(string method, SendMessageOptions o) { gameObject.SendMessage(method, o); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parent_;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        public Transform parent
        {
            get { return parent_; }
            set
            {
                if (parent_ != null) parent_.children.Remove(this);
                parent_ = value;
                if (value != null) value.children.Add(this);
            }
        }
        public Vector3 position
        {
            // Only the parents' positions are added here; Unity's world position also applies each
            // parent's rotation and scale, so the two differ under a rotated or scaled parent.
            get { return parent_ == null ? localPosition : parent_.position + localPosition; }
            set { localPosition = parent_ == null ? value : value - parent_.position; }
        }
        /// <summary>
        /// Returns the local angles; Unity's eulerAngles is the world rotation, which includes the
        /// parents' rotations.
        /// </summary>
        public Vector3 eulerAngles { get { return localEulerAngles; } set { localEulerAngles = value; } }
        public int childCount { get { return children.Count; } }
        /// <summary>
        /// The angles are added to localEulerAngles directly; Unity composes a quaternion rotation
        /// about the object's own axes, which gives other angles when more than one axis turns or
        /// the object is already rotated.
        /// </summary>
        public void Rotate(float x, float y, float z) { localEulerAngles = localEulerAngles + new Vector3(x, y, z); }
        /// <summary>
        /// Adds the offset to localPosition as given; Unity's default Translate moves along the
        /// object's own rotated axes.
        /// </summary>
        public void Translate(Vector3 v) { localPosition = localPosition + v; }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
    }

    public class Behaviour : Component
    {
        internal bool enabled_ = true;
        public virtual bool enabled { get { return enabled_; } set { enabled_ = value; } }
        public bool isActiveAndEnabled { get { return enabled_ && gameObject && gameObject.activeInHierarchy; } }
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public class Coroutine : YieldInstruction { internal bool done; internal IEnumerator routine; internal string name; }
    public class AsyncOperation : YieldInstruction
    {
    }

    public class MonoBehaviour : Behaviour
    {
        class Timer { public string method; public float at; public float repeat; }
        internal bool awoken, started, live;
        readonly List<Timer> timers = new List<Timer>();
        readonly List<Coroutine> routines = new List<Coroutine>();
        class Wait { public float until; public int frame; public object inner; }
        readonly Dictionary<Coroutine, Wait> waits = new Dictionary<Coroutine, Wait>();

        public override bool enabled
        {
            get { return enabled_; }
            set
            {
                if (enabled_ == value) return;
                enabled_ = value;
                if (awoken && gameObject.activeInHierarchy) Live(value);
            }
        }

        internal void Wake()
        {
            awoken = true;
            Call("Awake");
            if (enabled_ && this && gameObject.activeInHierarchy) Live(true);
        }

        // OnEnable and OnDisable come in pairs.
        internal void Live(bool on)
        {
            if (live == on) return;
            live = on;
            Call(on ? "OnEnable" : "OnDisable");
        }

        internal void Remove()
        {
            Live(false);
            if (awoken) Call("OnDestroy");
            Engine.Behaviours.Remove(this);
            timers.Clear(); routines.Clear();
            destroyed = true;
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static MethodInfo Find(Type type, string method, int args)
        {
            MethodInfo found;
            if (!methods.TryGetValue((type, method, args), out found)) methods[(type, method, args)] = found = Lookup(type, method, args);
            return found;
        }
        static MethodInfo Lookup(Type t, string method, int args)
        {
            for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args);
                if (m != null) return m;
            }
            return null;
        }

        // Calls a message by reflection (public or private); false when this script has no such method.
        internal bool Call(string method, object arg = null)
        {
            var m = (arg != null ? Find(GetType(), method, 1) : null) ?? Find(GetType(), method, 0) ?? Find(GetType(), method, 1);
            if (m == null) return false;
            object[] a = new object[0];
            if (m.GetParameters().Length == 1)
            {
                var pt = m.GetParameters()[0].ParameterType;
                if (arg == null) a = new object[] { pt.IsValueType ? Activator.CreateInstance(pt) : null };
                else if (pt.IsInstanceOfType(arg)) a = new object[] { arg };
                else a = new object[] { Convert.ChangeType(arg, pt, CultureInfo.InvariantCulture) };
            }
            object r;
            try { r = m.Invoke(this, a); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
            if (r is IEnumerator en) StartCoroutine(en);
            return true;
        }

        public void Invoke(string method, float time) { timers.Add(new Timer { method = method, at = Time.time + time, repeat = -1 }); }
        public void InvokeRepeating(string method, float time, float repeat) { timers.Add(new Timer { method = method, at = Time.time + time, repeat = repeat }); }
        public void CancelInvoke() { timers.Clear(); }
        public void CancelInvoke(string method) { timers.RemoveAll(t => t.method == method); }

        public Coroutine StartCoroutine(string method) { return StartCoroutine(method, null); }
        public Coroutine StartCoroutine(string method, object value)
        {
            var m = Find(GetType(), method, value == null ? 0 : 1) ?? Find(GetType(), method, 0);
            if (m == null) { Engine.Print("Coroutine '" + method + "' couldn't be started!"); return null; }
            var en = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : new object[0]);
            var c = StartCoroutine(en);
            c.name = method;
            return c;
        }
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { routine = routine };
            if (!gameObject.activeInHierarchy) { Engine.Print("Coroutine couldn't be started because the game object '" + name + "' is inactive!"); c.done = true; return c; }
            routines.Add(c);
            Advance(c);
            return c;
        }
        public void StopAllCoroutines() { foreach (var c in routines) c.done = true; routines.Clear(); waits.Clear(); }

        void Advance(Coroutine c)
        {
            if (c.done) return;
            bool more = c.routine.MoveNext();
            if (!more || c.done) { c.done = true; routines.Remove(c); waits.Remove(c); return; }
            var y = c.routine.Current;
            var w = new Wait { until = -1, frame = Time.frameCount };
            if (y is WaitForSeconds ws) w.until = Time.time + ws.seconds;
            else if (y is Coroutine inner) w.inner = inner;
            else if (y is IEnumerator ie) w.inner = StartCoroutine(ie);
            waits[c] = w;
        }

        // Whether the script has any per-frame message; those that have none are never started, so frames skip them.
        bool? framed;
        internal bool Framed { get { return framed ?? (framed = new[] { "Start", "Update", "OnGUI" }.Any(m => Find(GetType(), m, 0) != null)).Value; } }

        internal void RunTimers()
        {
            if (timers.Count == 0 && routines.Count == 0) return;
            foreach (var t in timers.ToArray())
            {
                if (!this) return;
                if (!timers.Contains(t) || Time.time + 1e-4f < t.at) continue;
                if (t.repeat > 0) t.at += t.repeat; else timers.Remove(t);
                Call(t.method);
            }
            foreach (var c in routines.ToArray())
            {
                if (!this || c.done) continue;
                Wait w;
                if (!waits.TryGetValue(c, out w)) continue;
                if (w.frame == Time.frameCount || (w.until >= 0 && Time.time + 1e-4f < w.until)) continue;
                if (w.inner is Coroutine ic && !ic.done) continue;
                Advance(c);
            }
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static float Distance(Vector2 a, Vector2 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 down { get { return new Vector3(0, -1, 0); } }
        public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object o) { return o is Vector3 v && v == this; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1) { }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color black { get { return new Color(0, 0, 0); } }
        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }
        public static Color grey { get { return gray; } }
        /// <summary>
        /// Compares each channel exactly; Unity's Color == treats colors within a tiny distance as
        /// equal, so nearly equal results of arithmetic can compare unequal here.
        /// </summary>
        public static bool operator ==(Color a, Color b) { return a.r == b.r && a.g == b.g && a.b == b.b && a.a == b.a; }
        public static bool operator !=(Color a, Color b) { return !(a == b); }
        public override bool Equals(object o) { return o is Color c && c == this; }
        public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode() ^ a.GetHashCode(); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Transform transform;
        public Collider collider;
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
    }

    public static class Random
    {
        /// <summary>
        /// A seeded System.Random: the same seed gives other numbers than Unity's own generator.
        /// </summary>
        static System.Random rng = new System.Random(0);
        public static void InitState(int seed) { rng = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)(rng.Next(0, 16777217) / 16777216.0) * (max - min); }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
        public static float time;
        public static int frameCount;
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print("Debug.Log: " + message); }
    }

    // PlayerPrefs kept in a file (one "type\tkey\tvalue" line each, escaped), written at the end of each frame.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;
        static bool dirty;

        public static void Open(string path)
        {
            values.Clear(); dirty = false; file = path;
            if (path == null || !File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                var p = line.Split('\t');
                if (p.Length != 3) continue;
                var key = Unescape(p[1]); var v = Unescape(p[2]);
                if (p[0] == "i") values[key] = int.Parse(v, CultureInfo.InvariantCulture);
                else if (p[0] == "f") values[key] = float.Parse(v, CultureInfo.InvariantCulture);
                else values[key] = v;
            }
        }
        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length) { i++; sb.Append(s[i] == 't' ? '\t' : s[i] == 'n' ? '\n' : s[i] == 'r' ? '\r' : s[i]); }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }

        public static void Save()
        {
            if (!dirty || file == null) return;
            dirty = false;
            var lines = values.Select(kv => (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Escape(kv.Key) + "\t"
                + Escape(Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
            File.WriteAllLines(file, lines);
        }

        static void Set(string key, object v) { values[key] = v; dirty = true; }
        public static void SetInt(string key, int v) { Set(key, v); }
        public static void SetFloat(string key, float v) { Set(key, v); }
        public static void SetString(string key, string v) { Set(key, v ?? ""); }
        public static int GetInt(string key, int d = 0) { object v; return values.TryGetValue(key, out v) && v is int i ? i : d; }
        public static float GetFloat(string key, float d = 0) { object v; return values.TryGetValue(key, out v) && v is float f ? f : d; }
        public static string GetString(string key, string d = "") { object v; return values.TryGetValue(key, out v) && v is string s ? s : d; }
    }

    public enum KeyCode { None, Escape, Space, UpArrow }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
        public int tapCount;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode k) { return Engine.keysDown.Contains(k); }
        public static int touchCount { get { return Engine.touches.Length; } }
        public static Touch GetTouch(int i) { return Engine.touches[i]; }
        public static Vector3 mousePosition { get { return Engine.touches.Length > 0 ? (Vector3)Engine.touches[0].position : Vector3.zero; } }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 720 by 1280 here; Unity reports the device's actual resolution through
        /// read-only properties.
        /// </summary>
        public static int width = 720;
        public static int height = 1280;
        public static int sleepTimeout;
    }
    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public enum RuntimePlatform { WindowsEditor, OSXEditor, IPhonePlayer, Android }
    public enum SystemLanguage { Korean, Japanese, English, Chinese, Unknown }

    public static class Application
    {
        /// <summary>
        /// Android here unless the field is changed, whereas Unity reports the platform the game
        /// actually runs on.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static int targetFrameRate;
        /// <summary>
        /// Korean and Japanese come from the current culture's language; any other culture is
        /// reported as English, so Chinese and Unknown never appear, unlike Unity, which reports
        /// the device language.
        /// </summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                var l = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
                return l == "ko" ? SystemLanguage.Korean : l == "ja" ? SystemLanguage.Japanese : SystemLanguage.English;
            }
        }
        public static void LoadLevel(string name) { Engine.Print("LoadLevel " + name); Engine.pendingLevel = name; }
        /// <summary>
        /// The scene is built at once, inside this call, and the returned operation has no isDone
        /// or progress; Unity loads an additive async scene over later frames.
        /// </summary>
        public static AsyncOperation LoadLevelAdditiveAsync(string name)
        {
            Engine.Print("LoadLevelAdditiveAsync " + name);
            Engine.Build(name, true);
            return new AsyncOperation();
        }
        public static void OpenURL(string url) { Engine.Print("OpenURL " + url); }
        public static void Quit() { Engine.Print("Application.Quit"); Engine.QuitRequested = true; }
    }

    public static class Handheld { public static void Vibrate() { Engine.Print("Handheld.Vibrate"); } }

    public class Collider : Behaviour { }
    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { }
    // A force is taken as one physics step's push on a body of mass 1 (50 steps a second); nothing moves the body.
    public class Rigidbody : Component { public Vector3 velocity; public void AddForce(Vector3 f) { velocity = velocity + f * 0.02f; } }
    public class Rigidbody2D : Component { public Vector2 velocity; public void AddForce(Vector2 f) { velocity = velocity + f * 0.02f; } }
    public class Renderer : Component { public Material material = new Material(); public bool enabled = true; }
    public class Material : Object { public Texture mainTexture; public Color color = Color.white; }
    public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = Color.white; }

    public class Texture : Object { public int width, height; }
    public class Texture2D : Texture
    {
        public Texture2D(int w, int h) { width = w; height = h; }
        public Texture2D(int w, int h, TextureFormat f, bool mip) : this(w, h) { }
        /// <summary>
        /// Empty here, as is Apply: no screen pixels are copied and nothing is uploaded, unlike
        /// Unity, where ReadPixels copies the screen area into the texture.
        /// </summary>
        public void ReadPixels(Rect r, int x, int y) { }
        public void Apply() { }
    }
    public enum TextureFormat { RGB24, ARGB32 }
    public class Sprite : Object { public Sprite(string name) { this.name = name; } public Sprite() { } }
    public class AudioClip : Object { public AudioClip(string name) { this.name = name; } public AudioClip() { } }
    public class RuntimeAnimatorController : Object { public RuntimeAnimatorController(string name) { this.name = name; } public RuntimeAnimatorController() { } }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool isPlaying;
        /// <summary>
        /// Playing only sets the flag, which stays true until Stop; in Unity, isPlaying turns false
        /// on its own when a non-looping clip ends, and the clip is actually heard.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public readonly List<string> Triggers = new List<string>();
        /// <summary>
        /// Triggers and integer values are only appended to Triggers, the integers as "name=value"
        /// strings; no state machine runs, unlike Unity's Animator, whose parameters drive
        /// transitions.
        /// </summary>
        public void SetTrigger(string name) { Triggers.Add(name); }
        public void SetInteger(string name, int value) { Triggers.Add(name + "=" + value); }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Takes the first Camera on any active object, regardless of tag or enabled state; Unity
        /// returns the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
        /// <summary>
        /// The screen point becomes the ray's origin with a zero direction, which Physics.Raycast
        /// here reads back to find the pointed object; Unity builds a ray through the camera's
        /// view.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 p) { return new Ray(p, Vector3.zero); }
    }

    public static class Physics
    {
        // The raycast hits the object that the start put under the pointer.
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
        {
            hit = new RaycastHit();
            var t = Engine.Under(ray.origin);
            if (!t || !t.activeInHierarchy) return false;
            hit.transform = t.transform;
            hit.point = t.transform.position;
            hit.collider = t.GetComponent<Collider>();
            return true;
        }
    }

    // Keeps the labels drawn by OnGUI in the last frame, for the start to print.
    public static class GUI
    {
        public static readonly List<string> Labels = new List<string>();
        public static void Label(Rect r, string text) { Labels.Add(text); }
        public static void DrawTexture(Rect r, Texture t) { }
    }

    /// <summary>
    /// An empty attribute: nothing here runs scripts in edit mode, unlike Unity, where it makes the
    /// script's messages run in the editor.
    /// </summary>
    public class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; public Color color = Color.white; }
}
