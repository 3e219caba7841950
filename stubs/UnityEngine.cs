// A plain stand-in for the Unity engine, written from the project's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using DG.Tweening;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace UnityEngine
{
    public class Object
    {
        internal bool _destroyed;
        internal bool _dying;

        public virtual string name { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || a._destroyed;
            bool bn = ReferenceEquals(b, null) || b._destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return o is Object x ? this == x : o == null && this._destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj)
        {
            // Destruction happens at once here, OnDestroy included, while Unity destroys objects
            // at the end of the current frame. Destroying a Transform is silently ignored, where
            // Unity reports an error.
            if (obj is GameObject go) {
                go._Destroy(true);
            } else if (obj is Component c && !(c is Transform) && !c._dying) {
                c._dying = true;
                if (c is MonoBehaviour) {
                    EngineHost._Call(c, "OnDestroy", 0, null);
                }
                c.gameObject._components.Remove(c);
                c._destroyed = true;
            } else if (!ReferenceEquals(obj, null) && !(obj is Component)) {
                obj._destroyed = true;
            }
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T o = Instantiate(original);
            Transform t = o is GameObject g ? g.transform : (o as Component).transform;
            t.position = position;
            t.rotation = rotation;
            return o;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (ReferenceEquals(src, null)) {
                return (T)original.MemberwiseClone();
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component> comps = new List<Component>();
            GameObject copy = _Copy(src, map, comps);
            copy._transform._local = src._transform.position;
            foreach (Component k in comps.Where(k => !(k is Transform))) {
                for (Type t = k.GetType(); t != typeof(Component); t = t.BaseType) {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                        // Events are not part of a copy, as in the engine.
                        f.SetValue(k, typeof(Delegate).IsAssignableFrom(f.FieldType) ? null : _Remap(f.GetValue(k), map));
                    }
                }
            }
            // Awake runs here on every MonoBehaviour of the copy, including those on inactive
            // objects, and OnEnable is never sent. Unity delays Awake until an object becomes
            // active.
            foreach (MonoBehaviour m in comps.OfType<MonoBehaviour>()) {
                m._started = false;
                EngineHost._Call(m, "Awake", 0, null);
            }
            return (T)map[original];
        }

        private static GameObject _Copy(GameObject src, Dictionary<Object, Object> map, List<Component> comps)
        {
            GameObject go = (GameObject)src.MemberwiseClone();
            go._components = new List<Component>();
            go._inScene = true;
            map[src] = go;
            EngineHost._objects.Add(go);
            foreach (Component c in src._components) {
                Component k = (Component)c.MemberwiseClone();
                k._go = go;
                go._components.Add(k);
                comps.Add(k);
                map[c] = k;
            }
            go._transform = (Transform)map[src._transform];
            go._transform._parent = null;
            go._transform._children = new List<Transform>();
            foreach (Transform child in src._transform._children) {
                Transform t = _Copy(child.gameObject, map, comps)._transform;
                t._parent = go._transform;
                go._transform._children.Add(t);
            }
            return go;
        }

        private static object _Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) {
                return map.TryGetValue(o, out Object m) ? m : o;
            }
            if (v is Array a) {
                Array b = (Array)a.Clone();
                for (int i = 0; i < a.Length; i++) {
                    b.SetValue(_Remap(a.GetValue(i), map), i);
                }
                return b;
            }
            if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>)) {
                IList n = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in l) {
                    n.Add(_Remap(e, map));
                }
                return n;
            }
            return v;
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> _components = new List<Component>();
        internal Transform _transform;
        internal bool _active = true;
        internal bool _inScene;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true, false) { }

        internal GameObject(string name, bool inScene, bool rect)
        {
            this.name = name;
            this._inScene = inScene;
            this._transform = (Transform)this._Add(rect ? typeof(RectTransform) : typeof(Transform), false);
            if (inScene) {
                EngineHost._objects.Add(this);
            }
        }

        public Transform transform { get { return this._transform; } }
        public int layer { get; set; }
        public bool activeSelf { get { return this._active; } }
        public bool activeInHierarchy { get { return this._active && (this._transform._parent == null || this._transform._parent.gameObject.activeInHierarchy); } }

        /// <summary>
        /// Only the flag changes here. Unity also sends OnEnable or OnDisable and runs a pending
        /// Awake when the object first becomes active.
        /// </summary>
        public void SetActive(bool value) { this._active = value; }
        public T AddComponent<T>() where T : Component { return (T)this.AddComponent(typeof(T)); }
        public Component AddComponent(Type type) { return this._Add(type, this._inScene); }

        internal Component _Add(Type type, bool awake)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c._go = this;
            this._components.Add(c);
            // Whether Awake runs here depends only on the object being in the scene, not on it
            // being active as in Unity.
            if (awake && c is MonoBehaviour) {
                EngineHost._Call(c, "Awake", 0, null);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in this._components) {
                if (c is T t) {
                    return t;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>() { return this._components.OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>() { return this.GetComponentsInChildren<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> list = new List<T>();
            this._Collect(list);
            return list.ToArray();
        }

        private void _Collect<T>(List<T> list)
        {
            if (this.activeInHierarchy) {
                list.AddRange(this._components.OfType<T>());
                foreach (Transform child in this._transform._children) {
                    child.gameObject._Collect(list);
                }
            }
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in this._components.ToArray()) {
                // If no component has the method, it is skipped silently here, while Unity's
                // default SendMessage logs an error for a missing receiver.
                if (!EngineHost._Call(c, methodName, 1, value)) {
                    EngineHost._Call(c, methodName, 0, null);
                }
            }
        }

        internal void _Destroy(bool root)
        {
            if (this._dying) {
                return;
            }
            this._dying = true;
            if (root) {
                this._transform._SetParent(null, false);
            }
            this._active = false;
            foreach (Transform child in this._transform._children.ToArray()) {
                child.gameObject._Destroy(false);
            }
            foreach (Component c in this._components.ToArray()) {
                if (c is MonoBehaviour) {
                    EngineHost._Call(c, "OnDestroy", 0, null);
                }
                c._destroyed = true;
            }
            this._destroyed = true;
            EngineHost._objects.Remove(this);
        }
    }

    public class Component : Object
    {
        internal GameObject _go;

        public GameObject gameObject { get { return this._go; } }
        public Transform transform { get { return this._go._transform; } }
        public override string name { get { return this._go.name; } set { this._go.name = value; } }

        public T GetComponent<T>() { return this._go.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;

        internal virtual void _Advance() { }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool _started;
    }

    public class Transform : Component
    {
        internal Transform _parent;
        internal List<Transform> _children = new List<Transform>();
        internal Vector3 _local;

        public Vector3 localPosition { get { return this._local; } set { this._local = value; } }
        /// <summary>
        /// World position is just the parents' positions added up. Parent rotation and localScale
        /// are ignored here, while Unity applies both.
        /// </summary>
        public Vector3 position {
            get { return this._parent == null ? this._local : this._parent.position + this._local; }
            set { this._local = this._parent == null ? value : value - this._parent.position; }
        }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion rotation { get; set; }
        public Transform parent { get { return this._parent; } set { this._SetParent(value, true); } }
        public int childCount { get { return this._children.Count; } }

        public Transform GetChild(int index) { return this._children[index]; }
        public void SetParent(Transform parent) { this._SetParent(parent, true); }
        public void Translate(Vector3 translation) { this.position += translation; }

        internal void _SetParent(Transform p, bool keepWorld)
        {
            Vector3 world = this.position;
            if (this._parent != null) {
                this._parent._children.Remove(this);
            }
            this._parent = p;
            if (p != null) {
                p._children.Add(this);
            }
            if (keepWorld) {
                this.position = world;
            }
        }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/')) {
                t = t._children.FirstOrDefault(c => c.gameObject.name == part);
                if (t == null) {
                    return null;
                }
            }
            return t;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition {
            get { return new Vector2(this._local.x, this._local.y); }
            set { this._local.x = value.x; this._local.y = value.y; }
        }
        public Vector2 sizeDelta { get; set; }
    }

    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float time { get; private set; }
        public static float timeScale { get; set; } = 1f;

        internal static void _Advance(float dt)
        {
            unscaledDeltaTime = dt;
            // deltaTime is never capped here, unlike Unity's Time.maximumDeltaTime limit.
            // realtimeSinceStartup grows only by stepped time, not by the wall clock as in Unity.
            deltaTime = dt * timeScale;
            time += deltaTime;
            realtimeSinceStartup += dt;
        }

        internal static void _Reset()
        {
            deltaTime = unscaledDeltaTime = realtimeSinceStartup = time = 0f;
            timeScale = 1f;
        }
    }

    public static class Input
    {
        private static HashSet<KeyCode> _pressed = new(), _released = new(), _down = new(), _up = new();

        public static bool GetKeyDown(KeyCode key) { return _down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return _up.Contains(key); }

        internal static void _Press(KeyCode key) { _pressed.Add(key); }
        internal static void _Release(KeyCode key) { _released.Add(key); }

        internal static void _Latch()
        {
            _down = _pressed;
            _up = _released;
            _pressed = new();
            _released = new();
        }

        internal static void _Clear()
        {
            _pressed = new();
            _released = new();
            _Latch();
        }
    }

    public static class Application
    {
        public static string persistentDataPath { get { return EngineHost.dataPath; } }
        // The device's network state; the host may set it.
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }

        public string text { get; }
    }

    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public static class Resources
    {
        private static Dictionary<string, Object> _cache = new();
        private static Dictionary<string, Type> _types;

        internal static string _dir { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static T Load<T>(string name) where T : Object
        {
            Object o = Load(name);
            // A missing AudioClip is made up here with a length of one second and cached, while
            // Unity's Resources.Load returns null.
            if (o == null && typeof(T) == typeof(AudioClip)) {
                o = _cache[name] = new AudioClip { name = name, length = 1f };
            }
            return o as T;
        }

        public static Object Load(string name)
        {
            if (_cache.TryGetValue(name, out Object o)) {
                return o;
            }
            string p = Path.Combine(_dir, name);
            if (File.Exists(p + ".view")) {
                o = _View(name, File.ReadAllLines(p + ".view"));
            } else if (File.Exists(p + ".mat")) {
                o = new Material(name);
            } else if (File.Exists(p + ".font")) {
                o = new TMPro.TextMeshProFont { name = name };
            } else if (File.Exists(p + ".txt")) {
                o = new TextAsset(File.ReadAllText(p + ".txt")) { name = name };
            } else {
                return null;
            }
            return _cache[name] = o;
        }

        private static GameObject _View(string name, string[] lines)
        {
            List<GameObject> stack = new List<GameObject>();
            foreach (string raw in lines) {
                string body = raw.TrimStart('\t');
                int depth = raw.Length - body.Length;
                body = body.Trim();
                if (body.Length == 0 || body[0] == '#') {
                    continue;
                }
                List<string> tokens = _Split(body);
                // Only the root line may leave out the name, starting with a component or a key.
                bool named = depth > 0 || (!tokens[0].Contains('=') && _Type(tokens[0]) == null);
                GameObject go = new GameObject(named ? tokens[0] : name, false, true);
                if (depth > 0) {
                    go._transform._SetParent(stack[depth - 1]._transform, false);
                }
                stack.RemoveRange(depth, stack.Count - depth);
                stack.Add(go);
                foreach (string t in tokens.Skip(named ? 1 : 0).Where(t => !t.Contains('='))) {
                    go._Add(_Type(t) ?? throw new InvalidOperationException("view " + name + ": unknown component " + t), false);
                }
                foreach (string t in tokens.Where(t => t.Contains('='))) {
                    _Apply(go, t.Substring(0, t.IndexOf('=')), t.Substring(t.IndexOf('=') + 1));
                }
            }
            return stack.FirstOrDefault();
        }

        private static List<string> _Split(string s)
        {
            List<string> list = new List<string>();
            StringBuilder b = new StringBuilder();
            bool quoted = false;
            foreach (char ch in s + " ") {
                if (ch == '"') {
                    quoted = !quoted;
                } else if (ch == ' ' && !quoted) {
                    if (b.Length > 0) {
                        list.Add(b.ToString());
                    }
                    b.Clear();
                } else {
                    b.Append(ch);
                }
            }
            return list;
        }

        private static float _F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        private static void _Apply(GameObject go, string key, string v)
        {
            float[] f = key is "pos" or "scale" or "anchored" or "size" ? v.Split(',').Select(_F).ToArray() : null;
            RectTransform rt = (RectTransform)go._transform;
            switch (key) {
                case "pos": rt.localPosition = new Vector3(f[0], f[1], f.Length > 2 ? f[2] : 0f); break;
                case "scale": rt.localScale = new Vector3(f[0], f[1], f.Length > 2 ? f[2] : 1f); break;
                case "anchored": rt.anchoredPosition = new Vector2(f[0], f[1]); break;
                case "size": rt.sizeDelta = new Vector2(f[0], f[1]); break;
                case "text": _Set(go, "text", v); break;
                case "material": _Set(go, "fontSharedMaterial", Load<Material>(v) ?? new Material(v)); break;
                case "active": go._active = v != "false"; break;
                case "layer":
                    go.layer = LayerMask.NameToLayer(v);
                    if (go.layer < 0) {
                        throw new InvalidOperationException("unknown layer " + v);
                    }
                    break;
                case "alpha":
                    float a = _F(v);
                    foreach (Component c in go._components) {
                        if (c is CanvasGroup g) { g.alpha = a; }
                        if (c is Image i) { i.color = new Color { a = a }; }
                        if (c is SpriteRenderer r) { r.color = new Color { a = a }; }
                    }
                    break;
                case "event": go.GetComponent<Animator>()._events.Add(v.Split(':', 4)); break;
                default: throw new InvalidOperationException("unknown view key " + key);
            }
        }

        private static void _Set(GameObject go, string property, object value)
        {
            foreach (Component c in go._components) {
                PropertyInfo p = c.GetType().GetProperty(property);
                if (p != null && p.CanWrite) {
                    p.SetValue(c, value);
                    return;
                }
            }
            throw new InvalidOperationException(go.name + " has no component with " + property);
        }

        internal static Type _Type(string name)
        {
            if (_types == null) {
                string game = Path.Combine(AppContext.BaseDirectory, "Game.dll");
                if (File.Exists(game)) {
                    Assembly.LoadFrom(game);
                }
                _types = new();
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
                    if (a == typeof(Object).Assembly || a.GetReferencedAssemblies().Any(n => n.Name == "Stubs")) {
                        foreach (Type t in a.GetTypes().Where(t => typeof(Component).IsAssignableFrom(t) && !t.IsAbstract)) {
                            _types.TryAdd(t.Name, t);
                        }
                    }
                }
            }
            return _types.TryGetValue(name, out Type r) ? r : null;
        }
    }

    public struct LayerMask
    {
        private static string[] _names;

        private static string[] _Names {
            get {
                string p = Path.Combine(Resources._dir, "Layers.txt");
                // Layer names come only from Layers.txt, so without that file even Default gives
                // -1 here, unlike Unity's built-in layers.
                return _names ??= File.Exists(p) ? File.ReadAllLines(p).Select(l => l.Trim()).ToArray() : new string[0];
            }
        }

        public static int NameToLayer(string layerName) { return Array.IndexOf(_Names, layerName); }
        public static string LayerToName(int layer) { return layer >= 0 && layer < _Names.Length ? _Names[layer] : ""; }
    }

    public enum CameraClearFlags { Skybox = 1, Depth = 3 }

    public sealed class Camera : Behaviour
    {
        public float depth { get; set; }
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public bool orthographic { get; set; }
        public float farClipPlane { get; set; } = 1000f;
        public int cullingMask { get; set; } = -1;
        public float orthographicSize { get; set; } = 5f;
        /// <summary>
        /// aspect stays 16:9 unless it is set, while Unity works it out from the screen size.
        /// </summary>
        public float aspect { get; set; } = 16f / 9f;
    }

    public enum AnimatorUpdateMode { Normal, UnscaledTime }

    public class Animator : Behaviour
    {
        // Declared events: trigger, seconds, method, parameter; pending ones: due time and event.
        internal List<string[]> _events = new List<string[]>();
        private List<KeyValuePair<float, string[]>> _pending = new List<KeyValuePair<float, string[]>>();

        public AnimatorUpdateMode updateMode { get; set; }

        private float _Clock() { return this.updateMode == AnimatorUpdateMode.UnscaledTime ? Time.realtimeSinceStartup : Time.time; }

        public void SetTrigger(string name)
        {
            // No state machine or clips run here. Each SetTrigger schedules every event listed for
            // that trigger name, even if the trigger is set again before the first event fires. In
            // Unity a trigger drives transitions, and events come from the clips that play.
            foreach (string[] e in this._events.Where(e => e[0] == name)) {
                this._pending.Add(new KeyValuePair<float, string[]>(this._Clock() + float.Parse(e[1], CultureInfo.InvariantCulture), e));
            }
        }

        internal override void _Advance()
        {
            foreach (KeyValuePair<float, string[]> p in this._pending.ToArray()) {
                if (p.Key <= this._Clock() + 1e-4f && !this._destroyed) {
                    this._pending.Remove(p);
                    this.gameObject.SendMessage(p.Value[2], p.Value.Length > 3 ? p.Value[3] : null);
                }
            }
        }
    }

    public class SpriteRenderer : Component
    {
        public int sortingOrder { get; set; }
        public Color color { get; set; } = new Color { a = 1f };
    }

    public class ParticleSystem : Component
    {
        // Plays on awake, as the engine's default.
        public bool isPlaying { get; private set; } = true;

        public float time { get; private set; }

        public void Stop() { this.isPlaying = false; }
        public void Simulate(float t, bool withChildren, bool restart) { this.time = restart ? t : this.time + t; }
    }

    public class AudioSource : Behaviour
    {
        private float _end;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool isPlaying { get; private set; }

        public void Stop() { this.isPlaying = false; }

        public void PlayDelayed(float delay)
        {
            this.isPlaying = this.clip != null;
            // The end time here ignores pitch, while in Unity pitch changes how long the clip
            // plays.
            this._end = Time.realtimeSinceStartup + delay + (this.isPlaying ? this.clip.length : 0f);
        }

        internal override void _Advance()
        {
            if (this.isPlaying && Time.realtimeSinceStartup >= this._end - 1e-4f) {
                this.isPlaying = false;
            }
        }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
    }

    // Only the alpha is ever read or set.
    public struct Color
    {
        public float a;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 zero { get { return new Vector2(0f, 0f); } }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0f) { }

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public override bool Equals(object o) { return o is Vector3 v && this.x == v.x && this.y == v.y && this.z == v.z; }
        public override int GetHashCode() { return (this.x, this.y, this.z).GetHashCode(); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", this.x, this.y, this.z); }
    }

    // A rotation is only carried along: nothing turns.
    public struct Quaternion
    {
    }

    public static class Mathf
    {
        public static float Max(float a, float b) { return a > b ? a : b; }
        public static int Max(int a, int b) { return a > b ? a : b; }
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Round(float f) { return (float)Math.Round(f); }
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
        public static float Clamp01(float v) { return v < 0f ? 0f : v > 1f ? 1f : v; }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
    }

    public static class Random
    {
        // A SplitMix64 sequence; it starts at seed 0 unless the host seeds it.
        private static ulong _state;

        /// <summary>
        /// The values for a given seed differ from Unity's, whose generator is xorshift-based.
        /// </summary>
        public static void InitState(int seed) { _state = (ulong)seed; }

        private static ulong _Next()
        {
            ulong z = _state += 0x9E3779B97F4A7C15UL;
            z = (z ^ (z >> 30)) * 0xBF58476D1CE4E5B9UL;
            z = (z ^ (z >> 27)) * 0x94D049BB133111EBUL;
            return z ^ (z >> 31);
        }

        public static int Range(int min, int max) { return min >= max ? min : (int)(min + (long)(_Next() % (ulong)((long)max - min))); }
        public static float Range(float min, float max) { return min + (max - min) * ((_Next() >> 40) / 16777215f); }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Exclaim = 33, DoubleQuote, Hash, Dollar, Percent, Ampersand, Quote, LeftParen, RightParen, Asterisk, Plus, Comma, Minus, Period, Slash,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Colon = 58, Semicolon, Less, Equals, Greater, Question, At,
        LeftBracket = 91, Backslash, RightBracket, Caret, Underscore, BackQuote,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        LeftCurlyBracket = 123, Pipe, RightCurlyBracket, Tilde, Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadPeriod = 266, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter, KeypadEquals,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, F13, F14, F15,
        Numlock = 300, CapsLock, ScrollLock, RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        RightCommand = 309, LeftCommand, LeftWindows, RightWindows, AltGr,
        Help = 315, Print, SysReq, Break, Menu,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6,
        JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5, JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9, JoystickButton10, JoystickButton11, JoystickButton12, JoystickButton13, JoystickButton14, JoystickButton15, JoystickButton16, JoystickButton17, JoystickButton18, JoystickButton19,
        Joystick1Button0 = 350, Joystick1Button1, Joystick1Button2, Joystick1Button3, Joystick1Button4, Joystick1Button5, Joystick1Button6, Joystick1Button7, Joystick1Button8, Joystick1Button9, Joystick1Button10, Joystick1Button11, Joystick1Button12, Joystick1Button13, Joystick1Button14, Joystick1Button15, Joystick1Button16, Joystick1Button17, Joystick1Button18, Joystick1Button19,
        Joystick2Button0 = 370, Joystick2Button1, Joystick2Button2, Joystick2Button3, Joystick2Button4, Joystick2Button5, Joystick2Button6, Joystick2Button7, Joystick2Button8, Joystick2Button9, Joystick2Button10, Joystick2Button11, Joystick2Button12, Joystick2Button13, Joystick2Button14, Joystick2Button15, Joystick2Button16, Joystick2Button17, Joystick2Button18, Joystick2Button19,
        Joystick3Button0 = 390, Joystick3Button1, Joystick3Button2, Joystick3Button3, Joystick3Button4, Joystick3Button5, Joystick3Button6, Joystick3Button7, Joystick3Button8, Joystick3Button9, Joystick3Button10, Joystick3Button11, Joystick3Button12, Joystick3Button13, Joystick3Button14, Joystick3Button15, Joystick3Button16, Joystick3Button17, Joystick3Button18, Joystick3Button19,
        Joystick4Button0 = 410, Joystick4Button1, Joystick4Button2, Joystick4Button3, Joystick4Button4, Joystick4Button5, Joystick4Button6, Joystick4Button7, Joystick4Button8, Joystick4Button9, Joystick4Button10, Joystick4Button11, Joystick4Button12, Joystick4Button13, Joystick4Button14, Joystick4Button15, Joystick4Button16, Joystick4Button17, Joystick4Button18, Joystick4Button19,
        Joystick5Button0 = 430, Joystick5Button1, Joystick5Button2, Joystick5Button3, Joystick5Button4, Joystick5Button5, Joystick5Button6, Joystick5Button7, Joystick5Button8, Joystick5Button9, Joystick5Button10, Joystick5Button11, Joystick5Button12, Joystick5Button13, Joystick5Button14, Joystick5Button15, Joystick5Button16, Joystick5Button17, Joystick5Button18, Joystick5Button19,
        Joystick6Button0 = 450, Joystick6Button1, Joystick6Button2, Joystick6Button3, Joystick6Button4, Joystick6Button5, Joystick6Button6, Joystick6Button7, Joystick6Button8, Joystick6Button9, Joystick6Button10, Joystick6Button11, Joystick6Button12, Joystick6Button13, Joystick6Button14, Joystick6Button15, Joystick6Button16, Joystick6Button17, Joystick6Button18, Joystick6Button19,
        Joystick7Button0 = 470, Joystick7Button1, Joystick7Button2, Joystick7Button3, Joystick7Button4, Joystick7Button5, Joystick7Button6, Joystick7Button7, Joystick7Button8, Joystick7Button9, Joystick7Button10, Joystick7Button11, Joystick7Button12, Joystick7Button13, Joystick7Button14, Joystick7Button15, Joystick7Button16, Joystick7Button17, Joystick7Button18, Joystick7Button19,
        Joystick8Button0 = 490, Joystick8Button1, Joystick8Button2, Joystick8Button3, Joystick8Button4, Joystick8Button5, Joystick8Button6, Joystick8Button7, Joystick8Button8, Joystick8Button9, Joystick8Button10, Joystick8Button11, Joystick8Button12, Joystick8Button13, Joystick8Button14, Joystick8Button15, Joystick8Button16, Joystick8Button17, Joystick8Button18, Joystick8Button19,
    }

    public static class EngineHost
    {
        internal static List<GameObject> _objects = new List<GameObject>();
        private static Dictionary<(Type, string, int), MethodInfo> _methods = new();

        public static string dataPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "SaveData");
        public static IEnumerable<GameObject> roots { get { return _objects.Where(g => g._transform._parent == null).ToArray(); } }

        public static void Press(KeyCode key) { Input._Press(key); }
        public static void Release(KeyCode key) { Input._Release(key); }

        public static void Step(float deltaTime)
        {
            NetworkHub.Deliver();
            Time._Advance(deltaTime);
            Input._Latch();
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in _objects.Where(g => g.activeInHierarchy).ToArray()) {
                list.AddRange(go._components.OfType<MonoBehaviour>());
            }
            foreach (MonoBehaviour m in list) {
                if (!m._started && _Live(m)) {
                    m._started = true;
                    _Call(m, "Start", 0, null);
                }
            }
            // Only Start and Update are sent in a step; Unity's LateUpdate, FixedUpdate and
            // OnEnable messages are never called.
            foreach (MonoBehaviour m in list) {
                if (_Live(m)) {
                    _Call(m, "Update", 0, null);
                }
            }
            TweenManager.Update(Time.deltaTime, Time.unscaledDeltaTime);
            foreach (GameObject go in _objects.Where(g => g.activeInHierarchy).ToArray()) {
                foreach (Behaviour b in go._components.OfType<Behaviour>().ToArray()) {
                    if (_Live(b)) {
                        b._Advance();
                    }
                }
            }
        }

        public static void Click(GameObject gameObject)
        {
            if (gameObject.activeInHierarchy) {
                foreach (Component c in gameObject._components.ToArray()) {
                    // Clicks reach the object's components here with no collider or raycast, while
                    // Unity sends OnMouseUpAsButton only through a collider under the pointer.
                    _Call(c, "OnMouseUpAsButton", 0, null);
                }
            }
        }

        public static void Reset()
        {
            foreach (GameObject go in roots) {
                Object.Destroy(go);
            }
            _objects.Clear();
            TweenManager.KillAll();
            Input._Clear();
            Time._Reset();
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }

        private static bool _Live(Behaviour b) { return !b._destroyed && b.enabled && b.gameObject.activeInHierarchy; }

        // Calls an engine message (any access level) with that many parameters; false when there is none.
        internal static bool _Call(Component c, string method, int count, object arg)
        {
            (Type, string, int) key = (c.GetType(), method, count);
            if (!_methods.TryGetValue(key, out MethodInfo m)) {
                for (Type t = c.GetType(); m == null && t != typeof(Component); t = t.BaseType) {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == count);
                }
                _methods[key] = m;
            }
            m?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, count == 1 ? new object[] { arg } : null, null);
            return m != null;
        }
    }
}
