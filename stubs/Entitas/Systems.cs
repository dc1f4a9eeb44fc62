// Stand-in for the Entitas ECS framework (small working replacement): systems, Systems/Feature, ReactiveSystem.
using System.Collections.Generic;

namespace Entitas {

    public interface ISystem {
    }

    public interface IInitializeSystem : ISystem {
        void Initialize();
    }

    public interface IExecuteSystem : ISystem {
        void Execute();
    }

    public interface ICleanupSystem : ISystem {
        void Cleanup();
    }

    public interface ITearDownSystem : ISystem {
        void TearDown();
    }

    public interface IReactiveSystem : IExecuteSystem {
        void Deactivate();
        void Clear();
    }

    public class Systems : IInitializeSystem, IExecuteSystem, ICleanupSystem, ITearDownSystem {

        protected readonly List<IInitializeSystem> _initializeSystems = new List<IInitializeSystem>();
        protected readonly List<IExecuteSystem> _executeSystems = new List<IExecuteSystem>();
        protected readonly List<ICleanupSystem> _cleanupSystems = new List<ICleanupSystem>();
        protected readonly List<ITearDownSystem> _tearDownSystems = new List<ITearDownSystem>();

        public virtual Systems Add(ISystem system) {
            if (system is IInitializeSystem i) _initializeSystems.Add(i);
            if (system is IExecuteSystem e) _executeSystems.Add(e);
            if (system is ICleanupSystem c) _cleanupSystems.Add(c);
            if (system is ITearDownSystem t) _tearDownSystems.Add(t);
            return this;
        }

        public virtual void Initialize() {
            foreach (var system in _initializeSystems) system.Initialize();
        }

        public virtual void Execute() {
            foreach (var system in _executeSystems) system.Execute();
        }

        public virtual void Cleanup() {
            foreach (var system in _cleanupSystems) system.Cleanup();
        }

        public virtual void TearDown() {
            foreach (var system in _tearDownSystems) system.TearDown();
        }

        public void DeactivateReactiveSystems() {
            foreach (var system in _executeSystems) {
                if (system is IReactiveSystem r) r.Deactivate();
                if (system is Systems s) s.DeactivateReactiveSystems();
            }
        }

        public void ClearReactiveSystems() {
            foreach (var system in _executeSystems) {
                if (system is IReactiveSystem r) r.Clear();
                if (system is Systems s) s.ClearReactiveSystems();
            }
        }
    }

    /// <summary>
    /// Execute(entities) gets the collected entities still alive that pass Filter, when there are any.
    /// </summary>
    public abstract class ReactiveSystem<TEntity> : IReactiveSystem where TEntity : Entity {

        readonly ICollector<TEntity> _collector;
        readonly List<TEntity> _buffer = new List<TEntity>();

        protected ReactiveSystem(IContext<TEntity> context) {
            _collector = GetTrigger(context);
        }

        protected abstract ICollector<TEntity> GetTrigger(IContext<TEntity> context);

        protected abstract bool Filter(TEntity entity);

        protected abstract void Execute(List<TEntity> entities);

        /// <summary>
        /// Entitas pairs this with Activate, which this stub lacks, so here a deactivated system
        /// stops collecting for good.
        /// </summary>
        public void Deactivate() {
            _collector.Deactivate();
        }

        public void Clear() {
            _collector.ClearCollectedEntities();
        }

        public void Execute() {
            if (_collector.count == 0) {
                return;
            }

            foreach (var entity in _collector.collectedEntities) {
                if (entity.isEnabled && Filter(entity)) {
                    // Entitas retains each buffered entity here and releases it after Execute,
                    // while this stub buffers it without retaining.
                    _buffer.Add(entity);
                }
            }

            _collector.ClearCollectedEntities();
            if (_buffer.Count != 0) {
                try {
                    Execute(_buffer);
                } finally {
                    _buffer.Clear();
                }
            }
        }
    }
}

/// <summary>
/// A named group of systems; Entitas declares it outside its namespace.
/// </summary>
public class Feature : Entitas.Systems {

    public Feature() {
    }

    public Feature(string name) {
    }
}
