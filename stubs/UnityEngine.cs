// Stand-in for the Unity engine (UnityEngine): a plain, headless replacement holding only what the
// game's scripts call, plus Engine, the host's surface that builds a scene and runs its frames.
// Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static GameObject Instantiate(GameObject original)
        {
            return Instantiate(original, original.transform.position, Quaternion.identity);
        }

        // A clone gets copies of the original's components and their field values.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            foreach (var component in original.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour script) script.started = false;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            return copy;
        }

        // Removes the object at the end of the frame in which t scaled seconds have passed.
        public static void Destroy(GameObject obj, float t = 0f)
        {
            if (obj != null) Engine.destroys.Add((obj, Time.time + t));
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public void SetActive(bool value) => activeSelf = value;

        public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.scene.Where(g => g.activeSelf && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
        public void StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
    }

    public class Transform : Component
    {
        public Vector3 position;
        public void Translate(Vector3 translation) => position += translation;
    }

    // The host's side: the scripts call none of this.
    public static class Engine
    {
        const float FrameSeconds = 1f / 60f;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<(GameObject obj, float due)> destroys = new List<(GameObject, float)>();
        internal static readonly List<(string path, GameObject prefab)> resources = new List<(string, GameObject)>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frame;

        public static bool QuitRequested { get; internal set; }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public bool realtime;
            public double until;
        }

        // An empty scene at time 0, with the saved prefs read from prefsPath on first use.
        public static void NewScene(string prefsPath, int seed)
        {
            scene.Clear();
            destroys.Clear();
            resources.Clear();
            routines.Clear();
            touching.Clear();
            frame = 0;
            QuitRequested = false;
            Time.Reset();
            Input.Set(new Touch[0]);
            PlayerPrefs.Open(prefsPath);
            Random.generator = new System.Random(seed);
        }

        // Keeps the object out of the scene as a prefab; with a path, Resources.LoadAll(path) serves it.
        public static void Prefab(GameObject go, string resourcesPath = null)
        {
            scene.Remove(go);
            if (resourcesPath != null) resources.Add((resourcesPath, go));
        }

        // The touches and keys of the next frame only.
        public static void SetInput(Touch[] touches, params KeyCode[] keys) => Input.Set(touches, keys);

        public static void SendApplicationPause(bool paused) => Send(Scripts(), "OnApplicationPause", paused);

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameSeconds); i > 0 && !QuitRequested; i--) Frame();
        }

        public static void Frame()
        {
            frame++;
            StartNew();
            Time.Advance(FrameSeconds);
            if (Time.deltaTime > 0) Physics();
            StartNew();
            Send(Scripts(), "Update");
            foreach (var r in routines.ToArray())
            {
                if (r.owner.gameObject.destroyed) routines.Remove(r);
                else if (r.frame < frame && (r.realtime ? Time.real : Time.now) >= r.until && !Step(r)) routines.Remove(r);
            }
            foreach (var d in destroys.Where(d => d.due <= Time.time).ToArray())
            {
                destroys.Remove(d);
                d.obj.destroyed = true;
                scene.Remove(d.obj);
            }
            Input.Set(new Touch[0]);
        }

        // Start comes once, before a script's first Update or trigger message.
        static void StartNew()
        {
            foreach (var script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                Send(new[] { script }, "Start");
            }
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var method))
                methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method;
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            if (Step(routine)) routines.Add(routine);
        }

        // Runs the routine to its next yield and notes what it waits for.
        static bool Step(Routine r)
        {
            if (!r.body.MoveNext()) return false;
            r.frame = frame;
            r.realtime = r.body.Current is WaitForSecondsRealtime;
            r.until = r.body.Current is WaitForSeconds scaled ? Time.now + scaled.seconds
                : r.body.Current is WaitForSecondsRealtime real ? Time.real + real.seconds
                : double.MinValue;
            return true;
        }

        static MonoBehaviour[] Scripts() => scene.Where(g => g.activeSelf)
            .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToArray();

        static void Send(IEnumerable<MonoBehaviour> scripts, string message, params object[] args)
        {
            foreach (var script in scripts) Method(script.GetType(), message)?.Invoke(script, args);
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            return Math.Abs(p.x - q.x) < (a.size.x + b.size.x) / 2 && Math.Abs(p.y - q.y) < (a.size.y + b.size.y) / 2;
        }

        // Moves the bodies, rests them on solid colliders and reports triggers that start or stop overlapping.
        static void Physics()
        {
            var boxes = scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<BoxCollider2D>()).ToArray();
            foreach (var body in scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<Rigidbody2D>()).ToArray())
            {
                body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
                body.transform.position += body.velocity * Time.deltaTime;
                var own = body.GetComponent<BoxCollider2D>();
                foreach (var solid in boxes.Where(b => !b.isTrigger && b.gameObject != body.gameObject))
                {
                    if (own == null || body.velocity.y > 0 || !Overlap(own, solid)) continue;
                    if (body.transform.position.y <= solid.transform.position.y) continue;
                    body.transform.position.y = solid.transform.position.y + (solid.size.y + own.size.y) / 2;
                    body.velocity.y = 0;
                }
            }
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length; j++)
                    if (boxes[i].gameObject != boxes[j].gameObject && (boxes[i].isTrigger || boxes[j].isTrigger) && Overlap(boxes[i], boxes[j]))
                        now.Add((boxes[i], boxes[j]));
            foreach (var (a, b) in now.Where(p => !touching.Contains(p)))
                Tell(a, b, "OnTriggerEnter2D");
            foreach (var (a, b) in touching.Where(p => !now.Contains(p) && !p.Item1.gameObject.destroyed && !p.Item2.gameObject.destroyed))
                Tell(a, b, "OnTriggerExit2D");
            touching = now;
        }

        static void Tell(BoxCollider2D a, BoxCollider2D b, string message)
        {
            Send(a.gameObject.components.OfType<MonoBehaviour>(), message, b);
            Send(b.gameObject.components.OfType<MonoBehaviour>(), message, a);
        }
    }
}
