// Stand-in for the Unity engine (namespace UnityEngine): only the members the game calls, plus the
// frame loop (Engine) that the example host drives. Not the engine itself: nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's side: runs frames, keeps the components and their coroutines.</summary>
    public static class Engine
    {
        public static bool Quiet;
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        public static int Running => coroutines.Count;
        public static int frame;

        public static void Print(string line)
        {
            if (!Quiet) Console.WriteLine(line);
        }

        public static void Reset()
        {
            behaviours.Clear();
            started.Clear();
            coroutines.Clear();
            frame = 0;
            Time.time = 0;
            Input.Clear();
            PlayerPrefs.values.Clear();
        }

        /// <summary>One frame: Start for new components, Update on active ones, then coroutines.</summary>
        public static void Step()
        {
            frame++;
            foreach (var b in behaviours.ToArray())
            {
                if (started.Contains(b) || !b.isActiveAndEnabled) continue;
                started.Add(b);
                // Only Start and Update are ever sent; unlike Unity, this loop never calls Awake,
                // OnEnable, LateUpdate or any other message.
                Catch(() => { if (Message(b, "Start") is IEnumerator e) b.StartCoroutine(e); });
            }
            foreach (var b in behaviours.ToArray())
            {
                if (started.Contains(b) && b.isActiveAndEnabled) Catch(() => Message(b, "Update"));
            }
            foreach (var c in coroutines.ToArray())
            {
                if (c.Ready()) Catch(c.Advance);
            }
            coroutines.RemoveAll(c => c.done);
            Input.Clear();
            Time.time += Time.deltaTime;
        }

        public static void Run(float seconds)
        {
            float end = Time.time + seconds;
            while (Time.time < end - 0.0001f) Step();
        }

        /// <summary>As in the engine, an exception in one component is printed and the frame goes on.</summary>
        static void Catch(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException ? e.InnerException : e;
                Debug.LogError(inner.GetType().Name + ": " + inner.Message);
            }
        }

        static object Message(MonoBehaviour b, string name)
        {
            for (Type t = b.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) return m.Invoke(b, null);
            }
            return null;
        }
    }

    public class Object
    {
        public virtual string name { get; set; }
        /// <summary>
        /// Does nothing here; in Unity it keeps the object through the next scene load.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }
        public override string ToString() => name;
    }

    public sealed class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        bool self = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
        }

        public Transform transform => GetComponent<Transform>();
        public bool activeSelf => self;
        public bool active => self;

        public void SetActive(bool value)
        {
            if (self == value) return;
            self = value;
            Engine.Print("  " + name + (value ? " on" : " off"));
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b) Engine.behaviours.Add(b);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (var c in components) if (c is T t) return t;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public override string ToString() => name;
    }

    public class Transform : Component
    {
        public Vector3 localPosition { get; set; }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
        /// <summary>
        /// Checks only the object's own flag, since there is no parent hierarchy, whereas Unity
        /// tests activeInHierarchy.
        /// </summary>
        public bool isActiveAndEnabled => enabled && gameObject.activeSelf;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Collider2D : Behaviour { }

    public class SpriteRenderer : Component
    {
        public bool enabled { get; set; } = true;
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public int sortingOrder { get; set; }
    }

    public class Sprite : Object { }

    public class ScriptableObject : Object { }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
            Engine.Print("  anim " + this.name + "." + name + " = " + value);
        }

        public void Play(string stateName) => Engine.Print("  anim " + name + " plays " + stateName);
    }

    public class ParticleSystem : Component
    {
        public MinMaxCurve startSize;
        public MainModule main => new MainModule(this);

        public struct MainModule
        {
            readonly ParticleSystem system;
            public MainModule(ParticleSystem system) { this.system = system; }
            public MinMaxCurve startSize { get => system.startSize; set => system.startSize = value; }
        }

        public struct MinMaxCurve
        {
            public float constantMin, constantMax;
            public MinMaxCurve(float min, float max) { constantMin = min; constantMax = max; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(routine);
            c.Advance();
            if (!c.done) Engine.coroutines.Add(c);
            return c;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A running routine: a stack of nested IEnumerators and what the top one waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        float until;
        Coroutine inner;
        int frame;

        internal Coroutine(IEnumerator routine) { stack.Push(routine); }

        internal bool Ready() => !done && frame != Engine.frame && Time.time >= until - 0.0001f && (inner == null || inner.done);

        internal void Advance()
        {
            frame = Engine.frame;
            inner = null;
            until = 0;
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                if (!top.MoveNext()) { stack.Pop(); continue; }
                switch (top.Current)
                {
                    case IEnumerator nested: stack.Push(nested); continue;
                    case Coroutine c: if (c.done) continue; inner = c; return;
                    case WaitForSeconds w: until = Time.time + w.seconds; return;
                    default: return;
                }
            }
            done = true;
        }
    }

    [Serializable]
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
    }

    [Serializable]
    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b) : this(r, g, b, 1f) { }
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1f, 1f, 1f);
        public static Color gray => new Color(0.5f, 0.5f, 0.5f);
        public static Color black => new Color(0f, 0f, 0f);
        public static Color Lerp(Color a, Color b, float t) =>
            new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        public override string ToString() => "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 s per Step, unlike Unity, where it is the measured length of the last
        /// frame; Run(1) therefore takes about 50 steps.
        /// </summary>
        public static float deltaTime = 0.02f;
        public static float time;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print("  log: " + message);
        public static void LogWarning(object message) => Engine.Print("  warning: " + message);
        public static void LogError(object message) => Engine.Print("  error: " + message);
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>
        /// Settable so the host can choose it; in Unity it is read-only and reported by the device.
        /// </summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static readonly List<string> openedURLs = new List<string>();

        public static void OpenURL(string url)
        {
            // Only records and prints the URL, where Unity hands it to the system to open.
            openedURLs.Add(url);
            Engine.Print("  open url: " + url);
        }
    }

    public enum AndroidActivityIndicatorStyle { Small }

    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) => Engine.Print("  indicator style " + style);
        public static void StartActivityIndicator() => Engine.Print("  indicator on");
        public static void StopActivityIndicator() => Engine.Print("  indicator off");
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Holds only ints, in memory, and Engine.Reset clears them; Unity's PlayerPrefs also keep
        /// floats and strings and persist them between runs.
        /// </summary>
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            Engine.Print("  saved " + key + " = " + value);
        }

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int v) ? v : defaultValue;
    }

    /// <summary>A tap: the host says which collider lies under it, for the frame that follows.</summary>
    public static class Input
    {
        static Component under;
        static bool down;

        public static void Tap(Component collider)
        {
            under = collider;
            down = true;
        }

        internal static void Clear()
        {
            under = null;
            down = false;
        }

        internal static T Hit<T>() where T : Component => under is T c && c.gameObject.activeSelf ? c : null;

        public static bool GetMouseButtonDown(int button) => down && button == 0;
        /// <summary>
        /// Always the zero vector, unlike Unity, which reports the pointer's screen position.
        /// </summary>
        public static Vector3 mousePosition => new Vector3();
    }

    public struct Ray { }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public struct RaycastHit2D
    {
        public Transform transform;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// A fixed camera on no GameObject, where Unity finds the enabled camera tagged MainCamera;
        /// ScreenPointToRay ignores the position and returns an empty ray.
        /// </summary>
        public static Camera main { get; } = new Camera();
        public Ray ScreenPointToRay(Vector3 position) => new Ray();
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            // The ray is ignored. Unlike Unity, which casts it through the scene, the hit is the
            // collider tapped this frame, if its object is active and the collider enabled.
            Collider c = Input.Hit<Collider>();
            hit = new RaycastHit { transform = c != null && c.enabled ? c.transform : null };
            return hit.transform != null;
        }
    }

    public static class Physics2D
    {
        public static RaycastHit2D GetRayIntersection(Ray ray)
        {
            // As in Raycast, the tapped 2D collider replaces a real ray test; with none tapped,
            // the transform is null, as for a miss in Unity.
            Collider2D c = Input.Hit<Collider2D>();
            return new RaycastHit2D { transform = c != null && c.enabled ? c.transform : null };
        }
    }

    /// <summary>
    /// An HTTP GET sent in the background; WWW_HOST (host:port on this machine) replaces every URL's
    /// host. A frame that asks isDone of an unanswered request waits up to one frame's time for it,
    /// so engine time keeps pace with real time.
    /// </summary>
    public sealed class WWW : IDisposable
    {
        static readonly System.Net.Http.HttpClient client = new System.Net.Http.HttpClient { Timeout = System.Threading.Timeout.InfiniteTimeSpan };
        readonly System.Threading.CancellationTokenSource cancel = new System.Threading.CancellationTokenSource();
        /// <summary>The error, or null, once the answer has come.</summary>
        readonly System.Threading.Tasks.Task<string> request;

        public bool isDone => request.IsCompleted || request.Wait(TimeSpan.FromSeconds(Time.deltaTime));
        public string error => request.IsCompleted ? request.Result : null;

        public WWW(string url)
        {
            string host = Environment.GetEnvironmentVariable("WWW_HOST");
            if (string.IsNullOrEmpty(host))
            {
                // With no WWW_HOST, nothing is sent and error is set at once, whereas Unity's WWW
                // fetches the given URL.
                request = System.Threading.Tasks.Task.FromResult("WWW_HOST is not set: no request sent");
                return;
            }
            // The scheme is forced to http and Port -1 drops any port, so an https URL is fetched
            // as plain http; only the path and query reach WWW_HOST.
            var uri = new UriBuilder(url) { Scheme = "http", Port = -1, Host = "x" }.Uri;
            string local = "http://" + host + uri.PathAndQuery;
            Engine.Print("  GET " + local);
            request = Get(local);
        }

        async System.Threading.Tasks.Task<string> Get(string url)
        {
            try
            {
                var response = await client.GetAsync(url, cancel.Token);
                return response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>As in the engine, a request still out is given up.</summary>
        public void Dispose() => cancel.Cancel();
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        /// <summary>
        /// These attributes keep none of their arguments, unlike Unity's, which expose them as
        /// fields such as HeaderAttribute.header and RangeAttribute.min.
        /// </summary>
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }
}
