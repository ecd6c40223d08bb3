// Stand-in for Unity's UnityEngine.Object, GameObject, Component, Behaviour and Transform (no renderer, no physics).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Object, GameObject, Component, Behaviour and Transform keep their state in memory and hand
    /// creation, activation, messages and destruction to Scene; equality treats a destroyed object
    /// as null.
    /// </summary>
    public class Object
    {
        string m_name = "";
        internal bool destroyed;

        public virtual string name { get { return m_name; } set { m_name = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static Object Instantiate(Object original) { return Scene.Instantiate(original, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Scene.Instantiate(original, position, rotation); }
        public static void Destroy(Object obj) { Scene.Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { Scene.Destroy(obj, t); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.dontDestroy = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool dontDestroy;
        internal bool isAsset;     // a Resources placeholder (or part of one): not in the scene
        Transform m_transform;

        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            m_transform = new Transform();
            m_transform.go = this;
            components.Add(m_transform);
            if (!asset) Scene.objects.Add(this);
        }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfValue; } }
        public bool activeInHierarchy
        {
            get { return activeSelfValue && (m_transform.parent == null || m_transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            CheckAlive();
            if (activeSelfValue == value) return;
            // Only Awake runs on activation and only coroutines stop on deactivation, whereas
            // Unity would also send OnEnable and OnDisable.
            activeSelfValue = value;
            if (value)
            {
                if (activeInHierarchy) Scene.AwakeTree(this);
            }
            else
            {
                Scene.StopCoroutinesInTree(this);
            }
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            CheckAlive();
            foreach (Component c in components)
                if (type.IsInstanceOfType(c)) return c;
            // A component that is not found is added here, whereas Unity's GetComponent returns
            // null.
            if (type.IsAbstract || !typeof(Component).IsAssignableFrom(type)) return null;
            return AddComponent(type);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            CheckAlive();
            Component c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            Scene.CreateSerializableFields(c);
            components.Add(c);
            if (!isAsset && activeInHierarchy && c is MonoBehaviour mb) Scene.RunAwake(mb);
            return c;
        }

        void CheckAlive()
        {
            if (destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
        }

        public void SendMessage(string methodName) { Scene.SendMessage(this, methodName, null, false); }
        public void SendMessage(string methodName, object value) { Scene.SendMessage(this, methodName, value, true); }

        public static GameObject Find(string name) { return Scene.Find(name); }

        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }

        public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }

        public Renderer renderer { get { return go.GetComponent<Renderer>(); } }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component, IEnumerable
    {
        Transform m_parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return m_parent; }
            set
            {
                Vector3 world = position;
                bool wasActive = gameObject.activeInHierarchy;
                if (m_parent != null) m_parent.children.Remove(this);
                m_parent = value;
                if (value != null) value.children.Add(this);
                position = world;
                if (!wasActive && gameObject.activeInHierarchy) Scene.AwakeTree(gameObject);
                if (wasActive && !gameObject.activeInHierarchy) Scene.StopCoroutinesInTree(gameObject);
            }
        }

        internal void SetParentRaw(Transform p)
        {
            m_parent = p;
            if (p != null) p.children.Add(this);
        }
        internal void DetachRaw()
        {
            if (m_parent != null) m_parent.children.Remove(this);
            m_parent = null;
        }

        public Transform root { get { Transform t = this; while (t.m_parent != null) t = t.m_parent; return t; } }

        public Vector3 position
        {
            // Position only adds the parents' offsets and ignores their rotation and scale, which
            // Unity applies.
            get { return m_parent == null ? localPosition : m_parent.position + localPosition; }
            set { localPosition = m_parent == null ? value : value - m_parent.position; }
        }
        public Quaternion rotation
        {
            get { return m_parent == null ? localRotation : m_parent.rotation * localRotation; }
        }
        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        /// <summary>
        /// The offset is added to localPosition without the object's own rotation, unlike Unity's
        /// Translate, which moves along local axes by default.
        /// </summary>
        public void Translate(float x, float y, float z) { localPosition += new Vector3(x, y, z); }
        public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }

        // Scenes are not written: a child missing at its first lookup is created, empty and active.
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (Transform c in t.children)
                    if (c.name == part) { next = c; break; }
                if (next == null)
                {
                    GameObject child = new GameObject(part, t.gameObject.isAsset);
                    child.transform.SetParentRaw(t);
                    next = child.transform;
                }
                t = next;
            }
            return t;
        }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }
}
