// Stand-in for the Unity engine: the members that src/ calls, and the host's part (Engine.Frame).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        /// <summary>
        /// Destroying here is immediate and runs only OnDisable; Unity defers destruction to the
        /// end of the frame, also calls OnDestroy, and accepts a component, which this cast to
        /// GameObject rejects.
        /// </summary>
        public static void Destroy(Object o) => ((GameObject)o).Kill();

        public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;

        public static Object FindObjectOfType(Type type) => Engine.objects.SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject copy = original.Copy(parent);
            foreach (MonoBehaviour b in copy.transform.GetComponentsInChildren<MonoBehaviour>())
                b.Wake();
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new();
        internal bool kept;
        public Transform transform;

        /// <summary>
        /// The name is ignored here, unlike Unity, which gives the object this name.
        /// </summary>
        public GameObject(string name)
        {
            transform = Add(new Transform());
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = Add(new T());
            (c as MonoBehaviour)?.Wake();
            return c;
        }

        internal T Add<T>(T c) where T : Component
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(null);
            copy.transform.SetParent(parent);
            foreach (Component c in components.Skip(1))
                copy.Add(c.Clone());
            foreach (Transform child in transform.children)
                child.gameObject.Copy(copy.transform);
            return copy;
        }

        internal void Kill()
        {
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Kill();
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>())
                b.Call("OnDisable");
            components.ForEach(c => c.destroyed = true);
            destroyed = true;
            transform.SetParent(null);
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>() => transform.Tree().SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();

        internal Component Clone() => (Component)MemberwiseClone();
    }

    public class MonoBehaviour : Component
    {
        internal void Wake()
        {
            Call("Awake");
            if (this) Call("OnEnable");
        }

        /// <summary>
        /// Each set calls OnEnable or OnDisable even when the value is unchanged, and there is no
        /// getter; Unity calls them only on a change and lets the value be read.
        /// </summary>
        public bool enabled { set => Call(value ? "OnEnable" : "OnDisable"); }

        public void Invoke(string methodName, float time) => Engine.due.Add((Engine.time + time, this, methodName));

        internal void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal List<Transform> children = new();

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        public void SetAsLastSibling() => SetParent(parent);

        internal IEnumerable<Transform> Tree() => children.SelectMany(c => c.Tree()).Prepend(this);
    }

    public record struct Color(float r, float g, float b)
    {
        public static Color white => new Color(1f, 1f, 1f);
    }

    public class Material : Object
    {
        public Color color;
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class Animator : Component
    {
        private Dictionary<string, bool> bools = new();

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Mathf
    {
        public static float Cos(float f) => MathF.Cos(f);

        public static float Asin(float f) => MathF.Asin(f);
    }

    public static class Social
    {
        public static SocialPlatforms.ISocialPlatform Active;

        public static SocialPlatforms.ILocalUser localUser => Active.localUser;

        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);

        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
    }

    public static class Engine
    {
        internal static List<GameObject> objects = new();
        internal static List<(float at, MonoBehaviour b, string method)> due = new();
        internal static float time;
        private static HashSet<MonoBehaviour> started = new();

        public static void Frame(float seconds)
        {
            foreach (MonoBehaviour b in objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray())
                if (b && started.Add(b)) b.Call("Start");
            time += seconds;
            foreach (var d in due.Where(d => d.at <= time).OrderBy(d => d.at).ToArray())
            {
                due.Remove(d);
                if (d.b) d.b.Call(d.method);
            }
        }
    }
}

namespace UnityEngine.UI { }

namespace UnityEngine.SceneManagement
{
    public record struct Scene(string name, int buildIndex);

    public static class SceneManager
    {
        public static List<string> scenes = new();
        public static event Action<Scene> sceneLoaded;
        private static Scene active;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string name) => LoadScene(scenes.IndexOf(name));

        public static void LoadScene(int index)
        {
            foreach (GameObject g in Engine.objects.Where(g => !g.kept && g.transform.parent == null).ToArray())
                g.Kill();
            // The new scene becomes active and its load event is raised at once; Unity completes a
            // LoadScene call in the next frame.
            active = new Scene(scenes[index], index);
            sceneLoaded?.Invoke(active);
        }
    }
}

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok }

    // Stand-in for Unity's analytics service.
    public static class Analytics
    {
        public static AnalyticsResult CustomEvent(string name, IDictionary<string, object> parameters = null)
        {
            Console.WriteLine("Analytics event " + name + string.Concat(parameters?.Select(p => $" {p.Key}={p.Value}") ?? []));
            return AnalyticsResult.Ok;
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }

        void ReportScore(long score, string board, Action<bool> callback);

        void ShowLeaderboardUI();
    }
}
