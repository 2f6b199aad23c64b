/*
 * Stand-in for the engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
 * MonoBehaviour): a destroyed object compares equal to null, components hang on game objects, and
 * the frame loop in Engine.cs calls the scripts.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int count;
        internal int id = ++count;
        internal bool destroyed;

        public virtual string name { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => id;

        internal object MemberwiseCopy()
        {
            var copy = (Object)MemberwiseClone();
            copy.id = ++count;
            return copy;
        }

        public static void Destroy(Object obj) => Engine.Destroy(obj);

        /// <summary>
        /// Unity can also clone a component and return the copy's matching component; this stub
        /// clones GameObjects only.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => Engine.Clone(original as GameObject, position, rotation) as T;

        public static void DontDestroyOnLoad(Object target)
        {
            var t = (target as GameObject ?? ((Component)target).gameObject).transform;
            while (t.parent is not null) t = t.parent;
            t.gameObject.persistent = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true, inScene, persistent;
        internal readonly List<Component> components = new List<Component>();

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.Add(this);
        }

        public Transform transform { get; private set; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Unity calls OnEnable and OnDisable here; this stub calls neither, and switching an
        /// object on only gives Awake to scripts that have not yet woken.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            if (value) Engine.Wake(this);
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T found) return found;
            return default;
        }

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            if (c is Transform t)
            {
                // RectTransform takes the place of the plain Transform, as in the engine.
                components.Remove(transform);
                transform = t;
            }
            Attach(c);
            if (c is TextMesh) Attach(new Renderer());
            Engine.Wake(this);
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        /// <summary>
        /// Unity reads a name that contains a slash as a path through the hierarchy; this stub
        /// matches the whole name only.
        /// </summary>
        public static GameObject Find(string name) => Engine.Live.FirstOrDefault(o => o.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Live.FirstOrDefault(o => o.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live.Where(o => o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(string methodName) => Engine.StartCoroutine(this, methodName);
        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);
    }
}
