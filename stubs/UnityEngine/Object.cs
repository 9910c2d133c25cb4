// Stand-in for the Unity engine: Object, Component, Behaviour, GameObject and Transform (objects, components, hierarchy).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name; }

        public static void Destroy(Object obj) { Host.Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { Host.Destroy(obj, t); }
        public static void DontDestroyOnLoad(Object target) { Host.RootOf(target).kept = true; }
        public static T Instantiate<T>(T original) where T : Object { return Host.Instantiate(original); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Host.Instantiate(original);
            Host.RootOf(copy).transform.position = position;
            Host.RootOf(copy).transform.rotation = rotation;
            return copy;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool kept;
        internal bool prefab;
        public string tag = "Untagged";
        public Transform transform { get; internal set; }

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Host.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found && !c.destroyed) return found;
            return default(T);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            if (c is Transform t)
            {
                // A UI object's RectTransform takes the place of its Transform, as in Unity.
                t.CopyFrom(transform);
                t.parent = transform.parent;
                foreach (Transform child in transform.children.ToArray()) child.parent = t;
                components.Remove(transform);
                transform.destroyed = true;
            }
            Attach(c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            if (c is Transform t) transform = t;
        }

        /// <summary>
        /// Matches the whole name only; Unity also takes a path with slashes and walks the
        /// hierarchy.
        /// </summary>
        public static GameObject Find(string name) { return Host.Scene().Find(g => g.name == name && g.activeInHierarchy); }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        /// <summary>
        /// A tag that no object has gives null here, and an empty array in the next method; Unity
        /// throws for a tag not defined in its tag list.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Host.Scene().Find(g => g.tag == tag && g.activeInHierarchy); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Scene().FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
    }

    /// <summary>Position, rotation and scale relative to the parent; rotation is kept as Euler angles and
    /// does not turn children or Translate.</summary>
    public class Transform : Component
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        internal void CopyFrom(Transform other)
        {
            localPosition = other.localPosition;
            localRotation = other.localRotation;
            localScale = other.localScale;
        }

        public Transform parent
        {
            get { return _parent; }
            // The local position is kept, so the world position moves with the new parent; Unity's
            // parent setter keeps the world position instead.
            set
            {
                if (_parent != null) _parent.children.Remove(this);
                _parent = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Vector3 lossyScale
        {
            get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition); }
            set
            {
                if (_parent == null) { localPosition = value; return; }
                Vector3 s = _parent.lossyScale, d = value - _parent.position;
                localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
            }
        }

        /// <summary>
        /// Gives the local rotation even under a parent, where Unity combines the parents'
        /// rotations.
        /// </summary>
        public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
        public Vector3 eulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value.x, value.y, value.z); } }
        public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }

        public void Translate(float x, float y, float z) { position += new Vector3(x, y, z); }
        public void Rotate(float x, float y, float z) { eulerAngles += new Vector3(x, y, z); }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition;
    }
}
