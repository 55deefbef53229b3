// Stand-in for Unity's GameObject, Component, Behaviour, MonoBehaviour and ScriptableObject: the
// hierarchy, components, activation and the messages Unity sends (Awake, OnEnable, Start, Update,
// LateUpdate, OnDisable, OnDestroy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Keeps each object's components in a list whose first entry is always its transform. Every
    /// change of activity, enabled flag or component set goes through Engine so the lifecycle
    /// messages go out in order.
    /// </summary>
    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        public GameObject(string name, params Type[] types) : this(name, true)
        {
            foreach (Type t in types) AddComponent(t);
        }

        internal GameObject(string name, bool live)
        {
            this.name = name;
            // Every object gets a RectTransform here, while a new GameObject in Unity gets a plain
            // Transform.
            var rect = new RectTransform();
            rect.Attach(this);
            components.Add(rect);
        }

        internal IReadOnlyList<Component> Components => components;
        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool before = activeInHierarchy;
            active = value;
            if (before != activeInHierarchy) Engine.HierarchyActiveChanged(this, !before);
        }

        internal void SetActiveSilently(bool value) => active = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform) || type == typeof(Transform)) return transform;
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type needed in req.Types)
                    if (needed != null && !needed.IsAssignableFrom(type) && GetComponent(needed) == null) AddComponent(needed);
            Component c = AttachSilently(type, true);
            if (activeInHierarchy) Engine.Activate(c);
            return c;
        }

        internal Component AttachSilently(Type type, bool enabled)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.Attach(this);
            if (c is Behaviour b) b.SetEnabledSilently(enabled);
            Cloner.FillSerializedFields(c);
            components.Add(c);
            Engine.Register(c);
            return c;
        }

        internal void ActivateTree()
        {
            if (!activeInHierarchy) return;
            foreach (Component c in components.ToList()) Engine.Activate(c);
            foreach (Transform child in transform.Children.ToList()) child.gameObject.ActivateTree();
        }

        internal void RemoveComponent(Component c)
        {
            if (c is MonoBehaviour m) Engine.Deactivate(m, true);
            components.Remove(c);
            c.destroyed = true;
        }

        internal void DestroyNow()
        {
            if (destroyed) return;
            foreach (Transform child in transform.Children.ToList()) child.gameObject.DestroyNow();
            bool wasActive = activeInHierarchy;
            foreach (Component c in components.ToList())
            {
                if (c is MonoBehaviour m) Engine.Deactivate(m, wasActive);
                c.destroyed = true;
            }
            transform.AttachTo(null);
            destroyed = true;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public bool TryGetComponent<T>(out T component) { component = GetComponent<T>(); return component != null; }
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(this, found, includeInactive);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, List<T> found, bool includeInactive)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            found.AddRange(go.components.OfType<T>());
            foreach (Transform child in go.transform.Children) Collect(child.gameObject, found, includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }
    }

    public class Component : Object
    {
        private GameObject owner;

        internal void Attach(GameObject go) => owner = go;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public override string name { get => owner.name; set => owner.name = value; }
        public T GetComponent<T>() => owner.GetComponent<T>();
        public Component GetComponent(Type type) => owner.GetComponent(type);
        public bool TryGetComponent<T>(out T component) => owner.TryGetComponent(out component);
        public T[] GetComponents<T>() => owner.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => owner.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => owner.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => owner.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour m && gameObject.activeInHierarchy)
                {
                    if (value) Engine.Activate(m);
                    else Engine.Deactivate(m, false);
                }
            }
        }

        internal void SetEnabledSilently(bool value) => isEnabled = value;
        public bool isActiveAndEnabled => isEnabled && gameObject != null && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopCoroutine(Coroutine routine) => Engine.StopCoroutine(routine);
        public static void print(object message) => Debug.Log(message);
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type)
        {
            // CreateInstance here sends neither Awake nor OnEnable and names the object after its
            // type. Unity calls both and leaves the name empty.
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = type.Name;
            Cloner.FillSerializedFields(so);
            return so;
        }
    }
}
