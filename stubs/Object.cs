// Stand-in for Unity's object model (Object, GameObject, Component, Transform and the script base
// classes), only the members that src/ calls. Host runs their lifecycle. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public override bool Equals(object other) { return (other == null || other is Object) && this == (other as Object); }

        public override int GetHashCode() { return base.GetHashCode(); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be cloned here, and passing a component throws
            // InvalidCastException, while Unity copies that component's object and returns the
            // copied component.
            return Host.Clone((GameObject)original, position, rotation);
        }

        public static void Destroy(Object obj) { Destroy(obj, 0); }

        public static void Destroy(Object obj, float t) { Host.destroys.Add((obj, Host.time + t)); }

        public static void DestroyImmediate(Object obj) { Host.DestroyNow(obj); }

        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static Object[] FindObjectsOfType(Type type)
        {
            // Only components are searched, so asking for GameObject finds nothing here, unlike
            // Unity, which returns the active game objects.
            return Host.Live().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
        }

        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public bool activeSelf { get; internal set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        // A placeholder prefab is made with inScene false.
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            activeSelf = true;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (inScene)
                Host.scene.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            // No OnDisable is sent when an object is switched off here, while Unity sends it to
            // each enabled script.
            activeSelf = value;
            if (activeInHierarchy)
                Host.Enable(this);
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)Activator.CreateInstance(typeof(T));
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy)
                Host.Wake(c);
            return c;
        }

        /// <summary>
        /// Only an exact name match among live objects is found here, while Unity also accepts a
        /// slash-separated path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) { return Host.Live().FirstOrDefault(g => g.name == name); }

        public static GameObject FindWithTag(string tag) { return Host.Live().FirstOrDefault(g => g.tag == tag); }

        public void SendMessage(string methodName, object value)
        {
            // A method that no component has is skipped without a word here, while Unity by
            // default logs an error when nothing receives the message.
            foreach (Component c in components.ToArray())
                Host.Call(c, methodName, value);
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { Host.invokes.Add((this, methodName, Host.time + time)); }

        public static void print(object message) { Debug.Log(message); }
    }

    // Positions and rotations stay as set: a child does not follow its parent.
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get; private set; }

        public Vector3 localEulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (parent != null)
                parent.children.Remove(this);
            parent = p;
            if (p != null)
                p.children.Add(this);
        }

        public void SetAsLastSibling()
        {
            if (parent == null)
                return;
            parent.children.Remove(this);
            parent.children.Add(this);
        }

        public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers); }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
    }
}
