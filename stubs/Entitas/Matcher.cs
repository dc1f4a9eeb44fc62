// Stand-in for the Entitas ECS framework (small working replacement): matchers and collectors.
using System.Collections.Generic;
using System.Linq;

namespace Entitas {

    public interface IMatcher<TEntity> where TEntity : Entity {
        int[] indices { get; }
        bool Matches(TEntity entity);
    }

    public interface IAllOfMatcher<TEntity> : IMatcher<TEntity> where TEntity : Entity {
    }

    public interface IAnyOfMatcher<TEntity> : IMatcher<TEntity> where TEntity : Entity {
    }

    /// <summary>
    /// Matchers with the same index sets are equal.
    /// </summary>
    public class Matcher<TEntity> : IAllOfMatcher<TEntity>, IAnyOfMatcher<TEntity> where TEntity : Entity {

        int[] _allOfIndices = new int[0];
        int[] _anyOfIndices = new int[0];

        public int[] indices { get { return _allOfIndices.Union(_anyOfIndices).ToArray(); } }
        public string[] componentNames { get; set; }

        public static IAllOfMatcher<TEntity> AllOf(params int[] indices) {
            return new Matcher<TEntity> { _allOfIndices = Distinct(indices) };
        }

        /// <summary>
        /// Unlike Entitas, which throws a MatcherException when a passed matcher has other than
        /// exactly one index, this stub merges the indices of passed matchers of any size.
        /// </summary>
        public static IAllOfMatcher<TEntity> AllOf(params IMatcher<TEntity>[] matchers) {
            return Merge((Matcher<TEntity>)AllOf(IndicesOf(matchers)), matchers);
        }

        public static IAnyOfMatcher<TEntity> AnyOf(params int[] indices) {
            return new Matcher<TEntity> { _anyOfIndices = Distinct(indices) };
        }

        public static IAnyOfMatcher<TEntity> AnyOf(params IMatcher<TEntity>[] matchers) {
            return Merge((Matcher<TEntity>)AnyOf(IndicesOf(matchers)), matchers);
        }

        static int[] Distinct(int[] indices) {
            return indices.Distinct().OrderBy(i => i).ToArray();
        }

        static int[] IndicesOf(IMatcher<TEntity>[] matchers) {
            return matchers.SelectMany(m => m.indices).ToArray();
        }

        static Matcher<TEntity> Merge(Matcher<TEntity> matcher, IMatcher<TEntity>[] matchers) {
            matcher.componentNames = matchers.OfType<Matcher<TEntity>>().Select(m => m.componentNames).FirstOrDefault(n => n != null);
            return matcher;
        }

        public bool Matches(TEntity entity) {
            return _allOfIndices.All(entity.HasComponent)
                && (_anyOfIndices.Length == 0 || _anyOfIndices.Any(entity.HasComponent));
        }

        public override bool Equals(object obj) {
            var other = obj as Matcher<TEntity>;
            return other != null
                && other._allOfIndices.SequenceEqual(_allOfIndices)
                && other._anyOfIndices.SequenceEqual(_anyOfIndices);
        }

        public override int GetHashCode() {
            return _allOfIndices.Sum() * 31 + _anyOfIndices.Sum();
        }

        public override string ToString() {
            // A matcher with both index sets prints here as a single AnyOf list of all its
            // indices, whereas Entitas prints AllOf(...).AnyOf(...).
            var names = indices.Select(i => componentNames != null ? componentNames[i] : i.ToString());
            return (_anyOfIndices.Length == 0 ? "AllOf(" : "AnyOf(") + string.Join(", ", names) + ")";
        }
    }

    public interface ICollector<TEntity> where TEntity : Entity {
        int count { get; }
        HashSet<TEntity> collectedEntities { get; }
        void Deactivate();
        void ClearCollectedEntities();
    }

    /// <summary>
    /// Collects the entities entering the group; a replaced component counts as entering again.
    /// </summary>
    public class Collector<TEntity> : ICollector<TEntity> where TEntity : Entity {

        readonly IGroup<TEntity> _group;

        public Collector(IGroup<TEntity> group) {
            _group = group;
            collectedEntities = new HashSet<TEntity>();
            _group.OnEntityAdded += AddEntity;
        }

        public HashSet<TEntity> collectedEntities { get; private set; }
        public int count { get { return collectedEntities.Count; } }

        public void Deactivate() {
            _group.OnEntityAdded -= AddEntity;
            ClearCollectedEntities();
        }

        public void ClearCollectedEntities() {
            collectedEntities.Clear();
        }

        void AddEntity(IGroup<TEntity> group, TEntity entity, int index, IComponent component) {
            // This stub adds the entity without retaining it, whereas the Entitas collector
            // retains each collected entity until the set is cleared.
            collectedEntities.Add(entity);
        }
    }

    public static class ContextExtension {

        public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, IMatcher<TEntity> matcher) where TEntity : Entity {
            return new Collector<TEntity>(context.GetGroup(matcher));
        }
    }
}
