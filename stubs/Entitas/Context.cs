// Stand-in for the Entitas ECS framework (small working replacement): contexts and their cached groups.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Entitas {

    public class ContextInfo {

        /// <summary>
        /// The name, component names and types are ignored in this stub; Entitas' ContextInfo
        /// stores them.
        /// </summary>
        public ContextInfo(string name, string[] componentNames, Type[] componentTypes) {
        }
    }

    public interface IContext {
        int count { get; }
        void DestroyAllEntities();
        void Reset();
    }

    public interface IContext<TEntity> : IContext where TEntity : Entity {
        IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher);
    }

    public class Context<TEntity> : IContext<TEntity> where TEntity : Entity, new() {

        readonly int _startCreationIndex;
        readonly Func<IEntity, IAERC> _aercFactory;
        readonly HashSet<TEntity> _entities = new HashSet<TEntity>();
        readonly Dictionary<IMatcher<TEntity>, Group<TEntity>> _groups = new Dictionary<IMatcher<TEntity>, Group<TEntity>>();
        readonly List<Group<TEntity>>[] _groupsForIndex;
        TEntity[] _entitiesCache;
        int _creationIndex;

        public Context(int totalComponents, int startCreationIndex, ContextInfo contextInfo, Func<IEntity, IAERC> aercFactory) {
            _startCreationIndex = startCreationIndex;
            _creationIndex = startCreationIndex;
            _aercFactory = aercFactory;
            _groupsForIndex = new List<Group<TEntity>>[totalComponents];
        }

        public int count { get { return _entities.Count; } }

        public TEntity CreateEntity() {
            // This stub always creates a new entity, and the context does not retain it; Entitas
            // reuses destroyed entities from its pool and retains each one for the context.
            var entity = new TEntity();
            entity.Initialize(_creationIndex++, _groupsForIndex.Length, _aercFactory(entity));
            entity._onComponentChanged = OnComponentChanged;
            entity._onDestroyed = OnDestroyed;
            _entities.Add(entity);
            _entitiesCache = null;
            return entity;
        }

        public TEntity[] GetEntities() {
            return _entitiesCache ?? (_entitiesCache = _entities.ToArray());
        }

        public void DestroyAllEntities() {
            foreach (var entity in GetEntities()) {
                entity.Destroy();
            }
        }

        /// <summary>
        /// Destroys every entity and restarts creation indexes.
        /// </summary>
        public void Reset() {
            DestroyAllEntities();
            _creationIndex = _startCreationIndex;
        }

        /// <summary>
        /// One group per matcher; matchers with the same indices share it.
        /// </summary>
        public IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher) {
            Group<TEntity> group;
            if (!_groups.TryGetValue(matcher, out group)) {
                group = new Group<TEntity>(matcher);
                foreach (var entity in GetEntities()) {
                    group.HandleEntity(entity, -1, null);
                }

                foreach (var index in matcher.indices) {
                    (_groupsForIndex[index] ?? (_groupsForIndex[index] = new List<Group<TEntity>>())).Add(group);
                }

                _groups.Add(matcher, group);
            }

            return group;
        }

        void OnComponentChanged(Entity entity, int index, IComponent previous, IComponent component) {
            var groups = _groupsForIndex[index];
            if (groups == null) {
                return;
            }

            for (var i = 0; i < groups.Count; i++) {
                if (previous != null && component != null) {
                    groups[i].UpdateEntity((TEntity)entity, index, component);
                } else {
                    groups[i].HandleEntity((TEntity)entity, index, component ?? previous);
                }
            }
        }

        void OnDestroyed(Entity entity) {
            _entities.Remove((TEntity)entity);
            _entitiesCache = null;
        }
    }

    public delegate void GroupChanged<TEntity>(IGroup<TEntity> group, TEntity entity, int index, IComponent component) where TEntity : Entity;

    public interface IGroup<TEntity> : IEnumerable<TEntity> where TEntity : Entity {
        event GroupChanged<TEntity> OnEntityAdded;
        int count { get; }
        TEntity[] GetEntities();
        TEntity GetSingleEntity();
    }

    public class Group<TEntity> : IGroup<TEntity> where TEntity : Entity {

        public event GroupChanged<TEntity> OnEntityAdded;

        readonly HashSet<TEntity> _entities = new HashSet<TEntity>();
        TEntity[] _entitiesCache;

        public Group(IMatcher<TEntity> matcher) {
            this.matcher = matcher;
        }

        public IMatcher<TEntity> matcher { get; private set; }
        public int count { get { return _entities.Count; } }

        public void HandleEntity(TEntity entity, int index, IComponent component) {
            if (matcher.Matches(entity)) {
                if (_entities.Add(entity)) {
                    _entitiesCache = null;
                    OnEntityAdded?.Invoke(this, entity, index, component);
                }
            } else if (_entities.Remove(entity)) {
                _entitiesCache = null;
            }
        }

        /// <summary>
        /// A replaced component reads as added again.
        /// </summary>
        public void UpdateEntity(TEntity entity, int index, IComponent newComponent) {
            // Only OnEntityAdded fires here; for a replaced component, Entitas raises
            // OnEntityRemoved, then OnEntityAdded, then OnEntityUpdated.
            if (_entities.Contains(entity)) {
                OnEntityAdded?.Invoke(this, entity, index, newComponent);
            }
        }

        public TEntity[] GetEntities() {
            return _entitiesCache ?? (_entitiesCache = _entities.ToArray());
        }

        /// <summary>
        /// Null when the group is empty; throws when it holds more than one entity.
        /// </summary>
        public TEntity GetSingleEntity() {
            if (_entities.Count > 1) {
                throw new InvalidOperationException("Group " + matcher + " holds " + _entities.Count + " entities, expected one");
            }

            return _entities.Count == 1 ? GetEntities()[0] : null;
        }

        public IEnumerator<TEntity> GetEnumerator() {
            return ((IEnumerable<TEntity>)GetEntities()).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
    }
}
