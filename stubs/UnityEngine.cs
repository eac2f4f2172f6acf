// Plain stand-in for the Unity engine (UnityEngine): objects, components, scenes and the frame loop,
// just enough for the game's scripts to run in a console host. Not Unity itself: no rendering,
// physics or input. The host registers the scene builders (Engine.AddScene) and steps frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        // As in Unity, an object that its scene dropped compares equal to null.
        static bool Dead(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (Dead(a) && Dead(b));
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copy = source.Clone(null);
            return original is GameObject ? (T)(Object)copy : (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copy = Instantiate(original);
            var transform = (copy as GameObject ?? ((Component)(Object)copy).gameObject).transform;
            transform.position = position;
            transform.rotation = rotation;
            return copy;
        }

        internal static IEnumerable<Component> Live() => Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components);
        public static T FindObjectOfType<T>() where T : Object => Live().OfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Live().OfType<T>().ToArray();
        public static Object FindObjectOfType(Type type) => Live().FirstOrDefault(type.IsInstanceOfType);
        /// <summary>
        /// Marks the root of the given object as kept, whereas Unity applies DontDestroyOnLoad only
        /// to root objects and warns otherwise.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => Engine.Root(target as GameObject ?? ((Component)target).gameObject).kept = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        internal bool kept;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name = "GameObject", params Type[] components)
        {
            this.name = name;
            transform = (Transform)AddComponent(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            foreach (var type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
                AddComponent(type);
            Engine.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => components.OfType<T>()
            .Concat(transform.children.Where(c => c.gameObject.activeSelf).SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        /// <summary>
        /// Matches the name only, while Unity's GameObject.Find also accepts a slash-separated
        /// hierarchy path.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        // The host's physics: calls the method on every script of this object that has it.
        public void SendMessage(string methodName, object value)
        {
            // Components without the method are skipped silently, while Unity's SendMessage by
            // default reports an error when no receiver is found.
            foreach (var component in components.ToArray())
                Engine.Call(component, methodName, value);
        }

        internal GameObject Clone(Transform parent)
        {
            var copy = new GameObject(parent is null ? name + "(Clone)" : name, transform.GetType()) { tag = tag, activeSelf = activeSelf };
            copy.transform.parent = parent;
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            copy.transform.localScale = transform.localScale;
            foreach (var component in components.Skip(1))
            {
                var clone = copy.AddComponent(component.GetType());
                // Only public fields are copied and references are kept as they are, while Unity's
                // Instantiate also copies serialized private fields and points references inside
                // the copied hierarchy at the copies.
                foreach (var field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    var value = field.GetValue(component);
                    field.SetValue(clone, value is Array array ? array.Clone() : value is IList ? Activator.CreateInstance(value.GetType(), value) : value);
                }
                if (component is Behaviour behaviour)
                    ((Behaviour)clone).enabled = behaviour.enabled;
            }
            foreach (Transform child in transform)
                child.gameObject.Clone(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.After(time, this, () => Engine.Call(this, methodName));

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            void Repeat()
            {
                Engine.Call(this, methodName);
                Engine.After(repeatRate, this, Repeat);
            }
            Engine.After(time, this, Repeat);
        }

        public void StartCoroutine(string methodName) => Engine.Run(this, (IEnumerator)Engine.Call(this, methodName));
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new();
        Transform parentTransform;

        /// <summary>
        /// Positions are stored as world values with no link to the parent, so moving a parent
        /// leaves its children in place, unlike Unity.
        /// </summary>
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = new Quaternion { eulerAngles = value }; }
        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform GetChild(int index) => children[index];
        public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
        public void LookAt(Transform target) => LookAt(target.position);

        // Turns the heading (yaw about y, then pitch) toward the point.
        public void LookAt(Vector3 worldPosition)
        {
            var d = worldPosition - position;
            const float degrees = 180f / MathF.PI;
            eulerAngles = new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * degrees, MathF.Atan2(d.x, d.z) * degrees, 0);
        }
    }

    public class RectTransform : Transform { }

    // The frame loop, for the host.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new();
        internal static readonly List<Func<bool>> tickers = new(); // tweens and ad loads: true when done
        static readonly List<(float due, MonoBehaviour owner, Action run)> timers = new();
        static readonly List<(string name, Action build)> scenes = new();
        internal static int? pending;
        internal static int loaded = -1;
        public static float time { get; private set; }

        public static void AddScene(string name, Action build) => scenes.Add((name, build));
        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

        // A prefab: an object kept out of the scene, to be copied with Instantiate.
        public static GameObject Prefab(GameObject prefab)
        {
            objects.Remove(prefab);
            foreach (Transform child in prefab.transform)
                Prefab(child.gameObject);
            return prefab;
        }

        // Drops every object (for tests).
        public static void Reset()
        {
            foreach (var g in objects.ToList())
                Destroy(g);
            tickers.Clear();
            timers.Clear();
            pending = null;
        }

        public static void Step(float deltaTime)
        {
            time += deltaTime;
            var behaviours = Behaviours();
            // Awake waits for the next Step and needs the script enabled, while Unity calls Awake
            // when the object is created or instantiated, even for a disabled script on an active
            // object.
            foreach (var b in behaviours.Where(b => !b.awoken))
                if (Runs(b)) { b.awoken = true; Call(b, "Awake"); }
            foreach (var b in behaviours.Where(b => !b.started))
                if (Runs(b)) { b.started = true; Call(b, "Start"); }
            foreach (var method in new[] { "Update", "LateUpdate" })
                foreach (var b in Behaviours().Where(b => b.started))
                    if (Runs(b)) Call(b, method);
            foreach (var type in new[] { EventType.Layout, EventType.Repaint })
            {
                Event.current.type = type;
                foreach (var b in Behaviours().Where(b => b.started))
                    if (Runs(b)) Call(b, "OnGUI");
            }
            foreach (var timer in timers.Where(t => t.due <= time).ToList())
            {
                timers.Remove(timer);
                if (!timer.owner.destroyed) timer.run();
            }
            foreach (var ticker in tickers.ToList())
                if (ticker()) tickers.Remove(ticker);
            if (pending is int scene)
            {
                pending = null;
                foreach (var g in objects.Where(g => !Root(g).kept).ToList())
                    Destroy(g);
                loaded = scene;
                scenes[scene].build();
            }
        }

        static List<MonoBehaviour> Behaviours() => Object.Live().OfType<MonoBehaviour>().ToList();
        static bool Runs(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        static void Destroy(GameObject g)
        {
            g.destroyed = true;
            g.components.ForEach(c => c.destroyed = true);
            objects.Remove(g);
        }

        internal static GameObject Root(GameObject g) => g.transform.parent is null ? g : Root(g.transform.parent.gameObject);
        internal static void After(float delay, MonoBehaviour owner, Action run) => timers.Add((time + delay, owner, run));

        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            // Only WaitForSeconds is timed here; any other yielded value resumes at the next step,
            // unlike Unity, which also waits on its other yield instructions.
            if (routine.MoveNext())
                After(routine.Current is WaitForSeconds wait ? wait.seconds : 0, owner, () => Run(owner, routine));
        }

        // Calls a script's method by name, private ones too, as the engine does.
        internal static object Call(object target, string methodName, params object[] args)
        {
            var method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; }
        public static RuntimePlatform platform => RuntimePlatform.Android; // the game is built for Android
        public static string persistentDataPath { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CarChase");
        public static int loadedLevel => Engine.loaded;
        public static void LoadLevel(string name) => Engine.pending = Engine.SceneIndex(name);
        public static void LoadLevel(int index) => Engine.pending = index;
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url); // no browser here
    }

    public static class Resources
    {
        // A prefab holding a component of the type, the file's values in its public fields.
        public static Object Load(string path, Type systemTypeInstance)
        {
            var component = Engine.Prefab(new GameObject(path)).AddComponent(systemTypeInstance);
            ES2.Read(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json"), component);
            return component;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Application.LoadLevel(sceneName);
    }
}
