// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform. A plain replacement that lets the game's scripts run outside Unity;
// the player loop that drives it is in Engine.cs.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // As in Unity, a destroyed object tests false and equals null.
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool aLive = a, bLive = b;
            return aLive && bLive ? ReferenceEquals(a, b) : aLive == bLive;
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object o) { return o is Object other ? this == other : o == null && !this; }

        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Returns the bare name, unlike Unity, whose objects print the name followed by the type
        /// in parentheses; log lines such as the sound ones print clips this way.
        /// </summary>
        public override string ToString() { return name; }

        public static void Destroy(Object o)
        {
            if (o is GameObject g)
                Engine.Destroy(g);
            else if (o is Component c && c)
            {
                // The component is detached and marked destroyed at once, unlike Unity, which
                // destroys it only after the current frame's update loop.
                Engine.Deactivate(c);
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        public static void DontDestroyOnLoad(Object o)
        {
            GameObject g = o as GameObject ?? (o as Component)?.gameObject;
            if (g)
                g.transform.root.gameObject.keep = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        bool active = true;

        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value || destroyed)
                return;
            bool was = activeInHierarchy;
            active = value;
            Engine.Say((value ? "shown " : "hidden ") + name);
            if (was != activeInHierarchy && !Engine.building)
                Engine.Propagate(this, value);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t)
                    return t;
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour b && activeInHierarchy && !Engine.building)
                Engine.Wake(b);
            return c;
        }

        public bool CompareTag(string t) { return tag == t; }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public bool CompareTag(string t) { return gameObject.CompareTag(t); }
    }

    public class Behaviour : Component
    {
        bool on = true;

        /// <summary>
        /// Changing this only logs the switch, unlike Unity, which also calls OnEnable or OnDisable
        /// on a MonoBehaviour.
        /// </summary>
        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value)
                    return;
                on = value;
                Engine.Say(name + " " + GetType().Name + (value ? " on" : " off"));
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

        // Stops only the routine that was started with this very enumerator, as in Unity.
        public void StopCoroutine(IEnumerator routine) { Engine.coroutines.ForEach(c => { if (c.routine == routine) c.done = true; }); }

        public void StopAllCoroutines() { Engine.coroutines.ForEach(c => { if (c.owner == this) c.done = true; }); }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double dueTime;
        internal int dueFrame;
        internal bool done;
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// Position and rotation are plain fields with no parent-relative space, unlike Unity,
        /// where moving a parent moves its children with it.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent { get; private set; }

        public Transform root { get { return parent == null ? this : parent.root; } }
        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        public void LookAt(Vector3 target)
        {
            Vector3 d = target - position;
            double flat = System.Math.Sqrt(d.x * d.x + d.z * d.z);
            rotation = Quaternion.Euler((float)(-System.Math.Atan2(d.y, flat) * 180 / System.Math.PI), (float)(System.Math.Atan2(d.x, d.z) * 180 / System.Math.PI), 0);
        }
    }
}
