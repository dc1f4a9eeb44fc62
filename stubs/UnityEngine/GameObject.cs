// Stand-in for the Unity engine (UnityEngine): GameObject with components, tags, layers and SetActive;
// Component, Behaviour and MonoBehaviour with coroutines; SendMessage by method name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        internal bool ActiveSelf = true;
        /// <summary>
        /// A prefab asset (EngineHost.CreatePrefab): active by its own flag, but never part of the scene.
        /// </summary>
        internal bool IsAsset;

        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { _go = this };
            Components.Add(transform);
            EngineHost.Objects.Add(this);
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (var type in components) AddComponent(type);
        }

        public Transform transform { get; private set; }
        public bool activeSelf => ActiveSelf;
        public bool activeInHierarchy => ActiveSelf && !IsAsset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (ActiveSelf == value) return;
            var wasActive = activeInHierarchy;
            ActiveSelf = value;
            if (wasActive != activeInHierarchy) EngineHost.SetTreeActive(this, !wasActive);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(required.RequiredType) == null) AddComponent(required.RequiredType);
            }

            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(transform is RectTransform)) UseRectTransform();
                return transform;
            }

            var component = (Component)Activator.CreateInstance(type, true);
            component._go = this;
            Components.Add(component);
            if (activeInHierarchy && !EngineHost.Loading) EngineHost.Wake(component);
            return component;
        }

        private void UseRectTransform()
        {
            var old = transform;
            var rect = new RectTransform
            {
                _go = this, localPosition = old.localPosition, localRotation = old.localRotation, localScale = old.localScale
            };
            rect._parent = old._parent;
            if (old._parent != null) old._parent._children[old._parent._children.IndexOf(old)] = rect;
            rect._children.AddRange(old._children);
            foreach (var child in rect._children) child._parent = rect;
            Components[Components.IndexOf(old)] = rect;
            transform = rect;
        }

        public T GetComponent<T>() => Components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => Components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        private void Collect<T>(List<T> found)
        {
            if (!activeInHierarchy) return;
            found.AddRange(Components.OfType<T>());
            foreach (Transform child in transform) child.gameObject.Collect(found);
        }

        /// <summary>
        /// Climbs from this object through each parent and returns the first match whether or not
        /// that object is active, unlike Unity, whose default search skips inactive GameObjects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var component = t.gameObject.GetComponent<T>();
                if (component != null) return component;
            }

            return default(T);
        }

        /// <summary>
        /// Calls the method of that name (public or private, no parameter or one) on every component
        /// of an active object; none may have it.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            if (!this || !activeInHierarchy) return;
            // A method name that no component has is passed over silently, unlike Unity, whose
            // default SendMessageOptions.RequireReceiver logs an error when nothing receives the
            // message.
            foreach (var component in Components.ToArray())
            {
                if (component) EngineHost.Call(component, methodName, value);
            }
        }

        /// <summary>
        /// A tag that no active object carries, defined or not, gives null in this stub, unlike
        /// Unity, which throws a UnityException for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            EngineHost.Objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
    }

    public class Component : Object
    {
        internal GameObject _go;
        internal bool _awoken;
        internal bool _started;

        public GameObject gameObject => _go;
        public Transform transform => _go.transform;

        public override string name
        {
            get { return _go.name; }
            set { _go.name = value; }
        }

        public T GetComponent<T>() => _go.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => _go.GetComponentsInChildren<T>();
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;

        /// <summary>
        /// On an active object, switching it calls OnEnable or OnDisable.
        /// </summary>
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (_awoken && gameObject.activeInHierarchy) EngineHost.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled => _enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return EngineHost.StartCoroutine(this, routine);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour Owner;
        internal IEnumerator Routine;
        internal Coroutine Awaited;
        internal double ResumeAt;
        internal int Frame;
        internal bool Done;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    public class AsyncOperation
    {
    }
}
