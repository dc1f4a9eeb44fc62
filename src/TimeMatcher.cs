/*
 * Static matchers for the Time context: one lazily built AllOf matcher per component, cached so
 * every access to, say, TimeMatcher.Time returns the same instance, plus pass-through AllOf and
 * AnyOf factories for combining indices or matchers. The cached matchers carry
 * TimeComponentsLookup.componentNames so their text output names components instead of bare
 * indices.
 */
using Entitas;

public sealed class TimeMatcher {

    /// <summary>
    /// Null until the matching property is first read; after that they hold the shared instance.
    /// </summary>
    static IMatcher<TimeEntity> _matcherBackgroundSpeed;
    static IMatcher<TimeEntity> _matcherEnemySpawnDelay;
    static IMatcher<TimeEntity> _matcherEnemySpeed;
    static IMatcher<TimeEntity> _matcherRefillBullet;
    static IMatcher<TimeEntity> _matcherShootingSpeed;
    static IMatcher<TimeEntity> _matcherTime;

    public static IMatcher<TimeEntity> BackgroundSpeed { get {
        if (_matcherBackgroundSpeed == null) {
            // The cast gives access to componentNames on the concrete Matcher type.
            var matcher = (Matcher<TimeEntity>)Matcher<TimeEntity>.AllOf(TimeComponentsLookup.BackgroundSpeed);
            matcher.componentNames = TimeComponentsLookup.componentNames;
            _matcherBackgroundSpeed = matcher;
        }

        return _matcherBackgroundSpeed;
    } }

    public static IMatcher<TimeEntity> EnemySpawnDelay { get {
        if (_matcherEnemySpawnDelay == null) {
            var matcher = (Matcher<TimeEntity>)Matcher<TimeEntity>.AllOf(TimeComponentsLookup.EnemySpawnDelay);
            matcher.componentNames = TimeComponentsLookup.componentNames;
            _matcherEnemySpawnDelay = matcher;
        }

        return _matcherEnemySpawnDelay;
    } }

    public static IMatcher<TimeEntity> EnemySpeed { get {
        if (_matcherEnemySpeed == null) {
            var matcher = (Matcher<TimeEntity>)Matcher<TimeEntity>.AllOf(TimeComponentsLookup.EnemySpeed);
            matcher.componentNames = TimeComponentsLookup.componentNames;
            _matcherEnemySpeed = matcher;
        }

        return _matcherEnemySpeed;
    } }

    public static IMatcher<TimeEntity> RefillBullet { get {
        if (_matcherRefillBullet == null) {
            var matcher = (Matcher<TimeEntity>)Matcher<TimeEntity>.AllOf(TimeComponentsLookup.RefillBullet);
            matcher.componentNames = TimeComponentsLookup.componentNames;
            _matcherRefillBullet = matcher;
        }

        return _matcherRefillBullet;
    } }

    public static IMatcher<TimeEntity> ShootingSpeed { get {
        if (_matcherShootingSpeed == null) {
            var matcher = (Matcher<TimeEntity>)Matcher<TimeEntity>.AllOf(TimeComponentsLookup.ShootingSpeed);
            matcher.componentNames = TimeComponentsLookup.componentNames;
            _matcherShootingSpeed = matcher;
        }

        return _matcherShootingSpeed;
    } }

    public static IMatcher<TimeEntity> Time { get {
        // Same lazy pattern: the first read builds and stores the matcher, later reads return it
        // unchanged.
        if (_matcherTime == null) {
            var matcher = (Matcher<TimeEntity>)Matcher<TimeEntity>.AllOf(TimeComponentsLookup.Time);
            matcher.componentNames = TimeComponentsLookup.componentNames;
            _matcherTime = matcher;
        }

        return _matcherTime;
    } }

    /// <summary>
    /// Uncached: each call builds a new matcher requiring every listed component index.
    /// </summary>
    public static IAllOfMatcher<TimeEntity> AllOf(params int[] indices) {
        return Matcher<TimeEntity>.AllOf(indices);
    }

    /// <summary>
    /// Combines existing matchers, e.g. AllOf(TimeMatcher.Time, TimeMatcher.EnemySpeed) matches
    /// only entities with both components.
    /// </summary>
    public static IAllOfMatcher<TimeEntity> AllOf(params IMatcher<TimeEntity>[] matchers) {
        return Matcher<TimeEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Matches entities holding at least one of the listed indices, e.g. AnyOf(0, 2) picks up
    /// BackgroundSpeed or EnemySpeed.
    /// </summary>
    public static IAnyOfMatcher<TimeEntity> AnyOf(params int[] indices) {
        return Matcher<TimeEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Matcher form of AnyOf; like the other factories, the result is not cached.
    /// </summary>
    public static IAnyOfMatcher<TimeEntity> AnyOf(params IMatcher<TimeEntity>[] matchers) {
        return Matcher<TimeEntity>.AnyOf(matchers);
    }
}
