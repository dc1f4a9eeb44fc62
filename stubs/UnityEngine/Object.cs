// Stand-in for the Unity engine (UnityEngine): the base object with Unity's null semantics for destroyed
// objects, Destroy at the end of the frame, Instantiate and the Find functions; ScriptableObject; attributes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string _name;
        internal bool _destroyed;

        public virtual string name
        {
            get => _name;
            set => _name = value;
        }

        /// <summary>
        /// Like Unity: a destroyed object is false and compares equal to null.
        /// </summary>
        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj._destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (!a || !b) return !a && !b;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj)
        {
            if (obj && !EngineHost.PendingDestroy.Contains(obj)) EngineHost.PendingDestroy.Add(obj);
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        /// <summary>
        /// Objects and components of active objects only.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return EngineHost.Objects.Where(go => go.activeInHierarchy)
                .SelectMany(go => go.Components.Cast<Object>().Prepend(go))
                .OfType<T>().Where(o => o).ToArray();
        }

        /// <summary>
        /// Copies the object, its children and their components (fields copied; references into the
        /// copied hierarchy point to the copies), then wakes the copy if it is active.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // An original that is neither a GameObject nor a Component, such as a
            // ScriptableObject, fails this cast with an InvalidCastException, unlike Unity, which
            // copies it.
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = Clone(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var component in map.Values.OfType<Component>())
            {
                for (var type = component.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(component) is Object value && map.TryGetValue(value, out var mapped))
                        {
                            field.SetValue(component, mapped);
                        }
                    }
                }
            }

            if (copy.activeInHierarchy) EngineHost.SetTreeActive(copy, true);
            return (T)map[original];
        }

        private static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            copy.ActiveSelf = source.activeSelf;
            if (source.transform is RectTransform) copy.AddComponent<RectTransform>();
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var component in source.Components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone copies every field, private and non-serialized ones included,
                // and shares lists and arrays with the original, unlike Unity's Instantiate, which
                // deep-copies serialized fields only and leaves the others at their initial
                // values.
                var clone = (Component)component.MemberwiseClone();
                clone._go = copy;
                clone._awoken = clone._started = false;
                copy.Components.Add(clone);
                map[component] = clone;
            }

            foreach (Transform child in source.transform)
            {
                Clone(child.gameObject, map).transform.SetParent(copy.transform, false);
            }

            return copy;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            var instance = (T)Activator.CreateInstance(typeof(T), true);
            instance.name = "";
            EngineHost.Call(instance, "Awake");
            EngineHost.Call(instance, "OnEnable");
            return instance;
        }
    }

    /// <summary>
    /// AddComponent adds the required component first when the object lacks it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type RequiredType;

        public RequireComponent(Type requiredComponent)
        {
            RequiredType = requiredComponent;
        }
    }
}
