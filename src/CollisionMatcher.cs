/*
 * Supplies the CollisionEvent matcher, built on first access and cached in a static field with
 * component names for readable output. The AllOf and AnyOf helpers forward to
 * Matcher<CollisionEntity> and build a new matcher on each call.
 */
using Entitas;

public sealed class CollisionMatcher {

    static IMatcher<CollisionEntity> _matcherCollisionEvent;

    /// <summary>
    /// Matches any entity carrying a CollisionEvent.
    /// </summary>
    public static IMatcher<CollisionEntity> CollisionEvent { get {
        if (_matcherCollisionEvent == null) {
            var matcher = (Matcher<CollisionEntity>)Matcher<CollisionEntity>.AllOf(CollisionComponentsLookup.CollisionEvent);
            matcher.componentNames = CollisionComponentsLookup.componentNames;
            _matcherCollisionEvent = matcher;
        }

        return _matcherCollisionEvent;
    } }

    public static IAllOfMatcher<CollisionEntity> AllOf(params int[] indices) {
        return Matcher<CollisionEntity>.AllOf(indices);
    }

    public static IAllOfMatcher<CollisionEntity> AllOf(params IMatcher<CollisionEntity>[] matchers) {
        return Matcher<CollisionEntity>.AllOf(matchers);
    }

    public static IAnyOfMatcher<CollisionEntity> AnyOf(params int[] indices) {
        return Matcher<CollisionEntity>.AnyOf(indices);
    }

    public static IAnyOfMatcher<CollisionEntity> AnyOf(params IMatcher<CollisionEntity>[] matchers) {
        return Matcher<CollisionEntity>.AnyOf(matchers);
    }
}
