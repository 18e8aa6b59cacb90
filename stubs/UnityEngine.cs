// Stand-in for the Unity engine (UnityEngine): only the members that the game calls, and Engine, the
// host's side, which runs the scripts as Unity does. AddComponent calls Awake at once; each frame runs
// Start once before a behaviour's first Update, then Update, LateUpdate and the due Invokes of enabled
// behaviours on active objects. Every object's transform is a RectTransform here, as a UI object's is.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Removes the object and its children from the scene at once, whereas Unity waits until
        /// the end of the frame. A component passed here removes nothing, whereas Unity would
        /// remove that component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            Engine.objects.RemoveAll(o => o == go || o.IsChildOf(go));
        }

        /// <summary>
        /// Does nothing here, so Engine.LoadScene drops this object too, unlike Unity, which keeps
        /// it across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<RectTransform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal bool IsChildOf(GameObject go) => transform.parent != null && (transform.parent.gameObject == go || transform.parent.gameObject.IsChildOf(go));

        string path => transform.parent == null ? name : transform.parent.gameObject.path + "/" + name;

        /// <summary>
        /// Only sets the flag, unlike Unity, which also sends OnEnable or OnDisable to the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        /// <summary>
        /// Awake runs even on an inactive object, unlike Unity, which holds it back until the
        /// object becomes active.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.Call(component, "Awake", null);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive) =>
            Engine.objects.Where(o => (o == this || o.IsChildOf(this)) && (includeInactive || o.activeInHierarchy)).SelectMany(o => o.components.OfType<T>()).ToArray();

        /// <summary>An active object by name, or by path such as "PauseView/btnTG".</summary>
        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(o => o.activeInHierarchy && (o.path == name || o.path.EndsWith("/" + name)));

        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (Component c in components.ToList())
            {
                received |= Engine.Call(c, methodName, value);
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Engine.time + time)); }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 position;
        public Vector3 localEulerAngles;

        public Transform GetChild(int index) => Engine.objects.Where(o => o.transform.parent == this).ElementAt(index).transform;
    }

    public class RectTransform : Transform { }

    public struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 zero = new Vector3(0, 0, 0);

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current + (target - current) / distance * maxDistanceDelta;
        }
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
        public static int Max(int a, int b) => Math.Max(a, b);
        public static float MoveTowards(float current, float target, float maxDelta) =>
            Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public class HideInInspector : Attribute { }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class WheelCollider : Component
    {
        public bool isGrounded = true;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool isPlaying;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Camera : Behaviour { }

    /// <summary>The host's side: it builds nothing, it runs the frames of what the scene holds.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<Action> nextFrame = new List<Action>();
        internal static float time;

        /// <summary>A new launch of the app: no objects, and the SDKs' state gone.</summary>
        public static void Reset()
        {
            LoadScene();
            nextFrame.Clear();
            time = 0f;
            Time.timeScale = 1f;
            GoogleMobileAds.Api.RewardBasedVideoAd.Instance = new GoogleMobileAds.Api.RewardBasedVideoAd();
            ChartboostSDK.Chartboost.cached = false;
            AndroidJavaClass.pays = false;
        }

        /// <summary>A new scene: the old scene's objects and their Invokes are gone; the app and the SDKs stay.</summary>
        public static void LoadScene()
        {
            objects.Clear();
            invokes.Clear();
        }

        /// <summary>What an SDK or the Java side answers on the next frame.</summary>
        internal static void Later(Action action) { nextFrame.Add(action); }

        static bool Runs(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy && objects.Contains(b.gameObject);

        static List<MonoBehaviour> Scripts() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        public static void Start()
        {
            List<MonoBehaviour> waiting;
            while ((waiting = Scripts().Where(b => !b.started && Runs(b)).ToList()).Count > 0)
            {
                foreach (MonoBehaviour b in waiting)
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            }
        }

        public static void Frame()
        {
            List<Action> answers = nextFrame.ToList();
            nextFrame.Clear();
            answers.ForEach(a => a());
            Start();
            Time.deltaTime = 0.02f * Time.timeScale;
            time += Time.deltaTime;
            List<MonoBehaviour> scripts = Scripts();
            foreach (MonoBehaviour b in scripts) if (Runs(b)) Call(b, "Update", null);
            foreach (MonoBehaviour b in scripts) if (Runs(b)) Call(b, "LateUpdate", null);
            foreach (var i in invokes.Where(i => i.due <= time).ToList())
            {
                invokes.Remove(i);
                if (Runs(i.target)) Call(i.target, i.method, null);
            }
        }

        /// <summary>Calls a method by name, private ones too, turning a text argument into the parameter's type.</summary>
        public static bool Call(object target, string method, object arg)
        {
            MethodInfo m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1))
                .OrderBy(x => arg != null && x.GetParameters()[0].ParameterType != arg.GetType()).FirstOrDefault();
            if (m == null) return false;
            Type type = arg == null ? null : m.GetParameters()[0].ParameterType;
            try
            {
                object value = arg == null || type.IsInstanceOfType(arg) ? arg : type.IsEnum ? Enum.Parse(type, (string)arg) : Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
                m.Invoke(target, arg == null ? null : new[] { value });
            }
            catch (Exception e)
            {
                Debug.LogError((e as TargetInvocationException)?.InnerException ?? e);
            }
            return true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1f;
    }
}
