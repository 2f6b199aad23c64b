/*
 * Stand-in for the engine's player loop, for the host (example/, tests/): it registers the scenes,
 * loads them, steps frames (Start, Update, coroutines and Invoke, LateUpdate, movement, triggers,
 * destroys, scene loads) and keeps the log. It is not part of the engine's scripting API.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string method;
            public double until;
            public int frame;
        }

        public static float FrameStep = 0.02f;
        static int Frame;
        public static string Scene { get; private set; }
        public static readonly List<string> Log = new List<string>();
        public static readonly List<string> Errors = new List<string>();
        public static readonly List<string> Exceptions = new List<string>();
        public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static double now;
        internal static string nextScene;
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<GameObject> doomed = new List<GameObject>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool loading;

        /// <summary>Active scene objects, in scene order.</summary>
        public static IEnumerable<GameObject> Live => Objects.Where(o => o.activeInHierarchy);

        public static void Reset()
        {
            foreach (var o in Objects) o.destroyed = true;
            Objects.Clear(); scenes.Clear(); routines.Clear(); doomed.Clear(); touching.Clear(); loads.Clear();
            Log.Clear(); Errors.Clear(); Exceptions.Clear(); Axes.Clear();
            now = 0; Frame = 0; nextScene = null; Scene = null;
            Time.timeScale = 1; Time.deltaTime = 0;
        }

        public static void AddScene(string name, Action build) => scenes.Add((name, build));
        internal static string SceneName(int index) => scenes[index].name;

        /// <summary>Loads a scene at once: the old objects go (DontDestroyOnLoad ones stay), the new ones wake.</summary>
        public static void LoadScene(string name)
        {
            var build = scenes.First(s => s.name == name).build;
            foreach (var o in Objects.ToArray())
                if (o.transform.parent is null && !o.persistent) Remove(o);
            int first = Objects.Count;
            loading = true;
            try { build(); } finally { loading = false; }
            Scene = name;
            foreach (var o in Objects.Skip(first).ToArray())
                if (o.transform.parent is null) Wake(o);
        }

        /// <summary>Takes an object and its children out of the scene, as a prefab.</summary>
        public static GameObject Prefab(GameObject root)
        {
            foreach (var o in Tree(root)) { Objects.Remove(o); o.inScene = false; }
            return root;
        }

        public static void Step()
        {
            LoadNext(); // a load that the host's press asked for between frames comes before the next frame
            Frame++;
            // Unity's deltaTime follows measured frame times; here each frame lasts exactly
            // FrameStep times timeScale, 0.02 seconds by default.
            Time.deltaTime = FrameStep * Time.timeScale;
            now += Time.deltaTime;
            foreach (var b in Behaviours())
                if (!b.started && Runs(b)) { b.started = true; Call(b, "Start"); }
            foreach (var b in Behaviours())
                if (b.started && Runs(b)) Call(b, "Update");
            foreach (var r in routines.ToArray())
            {
                if (!routines.Contains(r)) continue;
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (Frame > r.frame && now >= r.until)
                {
                    if (r.body != null) Advance(r);
                    else { routines.Remove(r); Call(r.owner, r.method); }
                }
            }
            foreach (var b in Behaviours())
                if (b.started && Runs(b)) Call(b, "LateUpdate");
            // Unity moves bodies in fixed physics steps alongside FixedUpdate; this stub never
            // calls FixedUpdate and moves bodies and agents once per frame, after LateUpdate, by
            // deltaTime.
            Move();
            Triggers();
            Sweep();
            foreach (var op in loads.ToArray())
            {
                // Unity's progress follows the real loading work; here it climbs a fixed 0.1 per
                // frame up to 0.9, and the first frame that finds it at 0.9 loads the scene.
                if (op.progress < 0.9f) op.progress = Math.Min(0.9f, op.progress + 0.1f);
                else nextScene = op.scene;
            }
            LoadNext();
        }

        static void LoadNext()
        {
            if (nextScene == null) return;
            var name = nextScene;
            nextScene = null;
            LoadScene(name);
            foreach (var op in loads) op.isDone = true;
            loads.Clear();
        }

        static bool Runs(MonoBehaviour b) => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;

        static List<MonoBehaviour> Behaviours() => Objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        internal static IEnumerable<GameObject> Tree(GameObject root)
        {
            yield return root;
            foreach (var child in root.transform.children.ToArray())
                foreach (var o in Tree(child.gameObject)) yield return o;
        }

        internal static void Add(GameObject o)
        {
            o.inScene = true;
            Objects.Add(o);
        }

        /// <summary>Awake, once, for the scripts of an object and its children that are active.</summary>
        internal static void Wake(GameObject root)
        {
            if (loading || !root.inScene) return;
            foreach (var o in Tree(root))
                if (o.activeInHierarchy)
                    foreach (var b in o.components.OfType<MonoBehaviour>().ToArray())
                        if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
        }

        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = Copy(original, null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Wake(copy);
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name) { tag = original.tag, active = original.active };
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            foreach (var c in original.components)
            {
                if (c is Transform) continue;
                // Unity's Instantiate copies serialized data and points references inside the
                // copied hierarchy at the copies; this shallow copy leaves every reference field,
                // lists included, pointing where the original's did.
                var clone = (Component)c.MemberwiseCopy();
                if (clone is MonoBehaviour b) b.awoken = b.started = false;
                copy.Attach(clone);
            }
            foreach (var child in original.transform.children) Copy(child.gameObject, copy.transform);
            return copy;
        }

        internal static void Destroy(Object obj)
        {
            // Unity's Destroy also removes a single component; this stub acts on GameObjects only
            // and leaves any other object as it is.
            if (obj is GameObject g) doomed.Add(g);
        }

        static void Sweep()
        {
            var list = doomed.ToArray();
            doomed.Clear();
            foreach (var g in list)
                if (!g.destroyed) Remove(g);
        }

        static void Remove(GameObject root)
        {
            var tree = Tree(root).ToList();
            foreach (var o in tree)
                foreach (var b in o.components.OfType<MonoBehaviour>().ToArray())
                    if (b.awoken) Call(b, "OnDestroy");
            root.transform.SetParent(null);
            foreach (var o in tree)
            {
                o.destroyed = true;
                foreach (var c in o.components) c.destroyed = true;
                Objects.Remove(o);
            }
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var m))
                methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m;
        }

        internal static object Call(MonoBehaviour b, string name, params object[] args)
        {
            var m = Method(b.GetType(), name);
            if (m == null) return null;
            try { return m.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        internal static void StartCoroutine(MonoBehaviour owner, string name)
        {
            var m = Method(owner.GetType(), name);
            if (m == null || m.ReturnType != typeof(IEnumerator))
            {
                Debug.LogError("Coroutine '" + name + "' couldn't be started!");
                return;
            }
            var r = new Routine { owner = owner, body = (IEnumerator)m.Invoke(owner, null) };
            routines.Add(r);
            Advance(r);
        }

        static void Advance(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) { routines.Remove(r); return; }
            }
            catch (Exception e)
            {
                routines.Remove(r);
                Debug.LogException(e);
                return;
            }
            r.frame = Frame;
            r.until = r.body.Current is WaitForSeconds w ? now + w.seconds : 0;
        }

        internal static void Invoke(MonoBehaviour owner, string name, float time)
            => routines.Add(new Routine { owner = owner, method = name, until = now + time, frame = Frame });

        static void Move()
        {
            float dt = Time.deltaTime;
            foreach (var o in Live.ToArray())
                foreach (var c in o.components.ToArray())
                {
                    if (c is Rigidbody body && !body.isKinematic) body.transform.position += body.velocity * dt;
                    if (c is NavMeshAgent agent && agent.enabled) agent.Move(dt);
                }
        }

        internal static List<Collider> Colliders()
            => Live.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();

        static Transform Root(Transform t) => t.parent is null ? t : Root(t.parent);

        /// <summary>
        /// Unity sends trigger messages only when the pair includes a Rigidbody or
        /// CharacterController, and it also sends OnTriggerStay; this stub needs neither and sends
        /// only enter and exit.
        /// </summary>
        static void Triggers()
        {
            var colliders = Colliders();
            var current = new HashSet<(Collider, Collider)>();
            foreach (var trigger in colliders.Where(c => c.isTrigger))
                foreach (var other in colliders)
                {
                    if (other == trigger || Root(other.transform) == Root(trigger.transform)) continue;
                    if (other.isTrigger && other.id < trigger.id) continue;
                    if (trigger.Overlaps(other)) current.Add((trigger, other));
                }
            var before = touching;
            touching = current;
            foreach (var pair in current)
                if (!before.Contains(pair)) Send(pair, "OnTriggerEnter");
            foreach (var pair in before)
                if (!current.Contains(pair) && Present(pair.Item1) && Present(pair.Item2)) Send(pair, "OnTriggerExit");
        }

        static bool Present(Collider c) => c.enabled && !c.destroyed && c.gameObject.activeInHierarchy;

        static void Send((Collider a, Collider b) pair, string message)
        {
            foreach (var s in pair.a.gameObject.components.OfType<MonoBehaviour>().ToArray()) Call(s, message, pair.b);
            foreach (var s in pair.b.gameObject.components.OfType<MonoBehaviour>().ToArray()) Call(s, message, pair.a);
        }
    }
}
