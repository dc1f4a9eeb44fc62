// Stand-in for the Entitas ECS framework (small working replacement): components, entities, retain tracking.
using System;
using System.Collections.Generic;

namespace Entitas {

    public interface IComponent {
    }

    public interface IEntity {
        IAERC aerc { get; }
    }

    public interface IAERC {
        void Retain(object owner);
        void Release(object owner);
    }

    public sealed class SafeAERC : IAERC {

        readonly HashSet<object> _owners = new HashSet<object>();

        /// <summary>
        /// The entity argument is ignored in this stub; Entitas' SafeAERC keeps it.
        /// </summary>
        public SafeAERC(IEntity entity) {
        }

        public void Retain(object owner) {
            if (!_owners.Add(owner)) {
                throw new InvalidOperationException("Already retained by " + owner);
            }
        }

        public void Release(object owner) {
            if (!_owners.Remove(owner)) {
                throw new InvalidOperationException("Not retained by " + owner);
            }
        }
    }

    /// <summary>
    /// Component slots sized by the context's total; the context sees every change.
    /// </summary>
    public class Entity : IEntity {

        IComponent[] _components;
        internal Action<Entity, int, IComponent, IComponent> _onComponentChanged;
        internal Action<Entity> _onDestroyed;

        public int creationIndex { get; private set; }
        public bool isEnabled { get; private set; }
        public IAERC aerc { get; private set; }

        internal void Initialize(int creationIndex, int totalComponents, IAERC aerc) {
            this.creationIndex = creationIndex;
            _components = new IComponent[totalComponents];
            this.aerc = aerc;
            isEnabled = true;
        }

        public void AddComponent(int index, IComponent component) {
            EnsureEnabled();
            if (HasComponent(index)) {
                throw new InvalidOperationException(this + " already has component " + index);
            }

            _components[index] = component;
            _onComponentChanged(this, index, null, component);
        }

        public void RemoveComponent(int index) {
            EnsureEnabled();
            if (!HasComponent(index)) {
                throw new InvalidOperationException(this + " has no component " + index);
            }

            Replace(index, null);
        }

        public void ReplaceComponent(int index, IComponent component) {
            EnsureEnabled();
            if (HasComponent(index)) {
                Replace(index, component);
            } else if (component != null) {
                AddComponent(index, component);
            }
        }

        void Replace(int index, IComponent replacement) {
            var previous = _components[index];
            _components[index] = replacement;
            _onComponentChanged(this, index, previous, replacement);
        }

        public IComponent GetComponent(int index) {
            var component = _components[index];
            if (component == null) {
                throw new InvalidOperationException(this + " has no component " + index);
            }

            return component;
        }

        public bool HasComponent(int index) {
            return _components[index] != null;
        }

        /// <summary>
        /// Nothing is pooled: the generated flag setters get an empty pool.
        /// </summary>
        public Stack<IComponent> GetComponentPool(int index) {
            // Returns a new empty stack on each call, unlike Entitas, which hands out the
            // context's shared component pool for that index.
            return new Stack<IComponent>();
        }

        public T CreateComponent<T>(int index) where T : new() {
            // Always a new instance here; Entitas first takes a pooled component when one is
            // available.
            return new T();
        }

        /// <summary>
        /// Removes every component (groups see each removal), then leaves the context for good.
        /// </summary>
        public void Destroy() {
            EnsureEnabled();
            for (var i = 0; i < _components.Length; i++) {
                if (_components[i] != null) {
                    Replace(i, null);
                }
            }

            isEnabled = false;
            _onDestroyed(this);
        }

        void EnsureEnabled() {
            if (!isEnabled) {
                throw new InvalidOperationException(this + " is destroyed");
            }
        }

        public override string ToString() {
            return GetType().Name + "_" + creationIndex;
        }
    }
}
