/// <summary>
/// Supplies SpawnEntity-typed matchers. AllOf and AnyOf forward index or matcher lists to Entitas,
/// and one cached matcher per Spawn component matches entities that carry it. Each cached matcher
/// is built on first read and given the lookup's component names, so its text form shows names
/// instead of indices. It is then kept in a static field, so later reads from any caller return
/// that same object.
/// </summary>
public sealed class SpawnMatcher {

    /// <summary>
    /// Entities match only when they carry every listed index; for example,
    /// AllOf(SpawnComponentsLookup.SpawnBoss, SpawnComponentsLookup.SpawnPickup) needs indices 0
    /// and 8 together.
    /// </summary>
    public static Entitas.IAllOfMatcher<SpawnEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<SpawnEntity>.AllOf(indices);
    }

    /// <summary>
    /// Combines existing matchers such as SpawnBoss and SpawnCow, merging their indices into one
    /// all-of requirement.
    /// </summary>
    public static Entitas.IAllOfMatcher<SpawnEntity> AllOf(params Entitas.IMatcher<SpawnEntity>[] matchers) {
        return Entitas.Matcher<SpawnEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Entities match when they carry at least one listed index; for example, AnyOf(0, 3) matches a
    /// boss request, a cow request, or both.
    /// </summary>
    public static Entitas.IAnyOfMatcher<SpawnEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<SpawnEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Matcher form of AnyOf; passing SpawnEnemy and SpawnMinion matches entities that have either
    /// component.
    /// </summary>
    public static Entitas.IAnyOfMatcher<SpawnEntity> AnyOf(params Entitas.IMatcher<SpawnEntity>[] matchers) {
        return Entitas.Matcher<SpawnEntity>.AnyOf(matchers);
    }

    /// <summary>
    /// Stays null until SpawnBoss is first read, then holds the shared matcher.
    /// </summary>
    static Entitas.IMatcher<SpawnEntity> _matcherSpawnBoss;

    public static Entitas.IMatcher<SpawnEntity> SpawnBoss {
        get {
            if (_matcherSpawnBoss == null) {
                // The cast to the concrete Matcher type is needed because componentNames is set on
                // that class, not on the interface AllOf returns.
                var matcher = (Entitas.Matcher<SpawnEntity>)Entitas.Matcher<SpawnEntity>.AllOf(SpawnComponentsLookup.SpawnBoss);
                // Names only change how the matcher prints, for example "AllOf(SpawnBoss)" rather
                // than "AllOf(0)"; matching still uses index 0.
                matcher.componentNames = SpawnComponentsLookup.componentNames;
                // Cached only after the names are set, so later reads never get an unnamed
                // matcher.
                _matcherSpawnBoss = matcher;
            }

            return _matcherSpawnBoss;
        }
    }

    /// <summary>
    /// Same lazy cache for index 1: the first read fills it, and later reads reuse it.
    /// </summary>
    static Entitas.IMatcher<SpawnEntity> _matcherSpawnBulletBoost;

    public static Entitas.IMatcher<SpawnEntity> SpawnBulletBoost {
        get {
            if (_matcherSpawnBulletBoost == null) {
                var matcher = (Entitas.Matcher<SpawnEntity>)Entitas.Matcher<SpawnEntity>.AllOf(SpawnComponentsLookup.SpawnBulletBoost);
                matcher.componentNames = SpawnComponentsLookup.componentNames;
                _matcherSpawnBulletBoost = matcher;
            }

            return _matcherSpawnBulletBoost;
        }
    }

    static Entitas.IMatcher<SpawnEntity> _matcherSpawnBullet;

    /// <summary>
    /// Matches entities holding SpawnBullet at index 2, whatever other components they carry.
    /// </summary>
    public static Entitas.IMatcher<SpawnEntity> SpawnBullet {
        get {
            if (_matcherSpawnBullet == null) {
                var matcher = (Entitas.Matcher<SpawnEntity>)Entitas.Matcher<SpawnEntity>.AllOf(SpawnComponentsLookup.SpawnBullet);
                matcher.componentNames = SpawnComponentsLookup.componentNames;
                _matcherSpawnBullet = matcher;
            }

            return _matcherSpawnBullet;
        }
    }

    static Entitas.IMatcher<SpawnEntity> _matcherSpawnCow;

    /// <summary>
    /// Index 3; the first read builds and names the matcher, and every read after returns the
    /// cached one.
    /// </summary>
    public static Entitas.IMatcher<SpawnEntity> SpawnCow {
        get {
            if (_matcherSpawnCow == null) {
                var matcher = (Entitas.Matcher<SpawnEntity>)Entitas.Matcher<SpawnEntity>.AllOf(SpawnComponentsLookup.SpawnCow);
                matcher.componentNames = SpawnComponentsLookup.componentNames;
                _matcherSpawnCow = matcher;
            }

            return _matcherSpawnCow;
        }
    }

    static Entitas.IMatcher<SpawnEntity> _matcherSpawnEnemy;

    /// <summary>
    /// Index 4; a group from this matcher lists every entity in the context with a SpawnEnemy
    /// component.
    /// </summary>
    public static Entitas.IMatcher<SpawnEntity> SpawnEnemy {
        get {
            if (_matcherSpawnEnemy == null) {
                var matcher = (Entitas.Matcher<SpawnEntity>)Entitas.Matcher<SpawnEntity>.AllOf(SpawnComponentsLookup.SpawnEnemy);
                matcher.componentNames = SpawnComponentsLookup.componentNames;
                _matcherSpawnEnemy = matcher;
            }

            return _matcherSpawnEnemy;
        }
    }

    static Entitas.IMatcher<SpawnEntity> _matcherSpawnJeff;

    /// <summary>
    /// Index 5, built and cached the same way as SpawnBoss.
    /// </summary>
    public static Entitas.IMatcher<SpawnEntity> SpawnJeff {
        get {
            if (_matcherSpawnJeff == null) {
                var matcher = (Entitas.Matcher<SpawnEntity>)Entitas.Matcher<SpawnEntity>.AllOf(SpawnComponentsLookup.SpawnJeff);
                matcher.componentNames = SpawnComponentsLookup.componentNames;
                _matcherSpawnJeff = matcher;
            }

            return _matcherSpawnJeff;
        }
    }

    static Entitas.IMatcher<SpawnEntity> _matcherSpawnLightningBoost;

    /// <summary>
    /// Index 6; the names array attached here is the shared lookup array, not a per-matcher copy.
    /// </summary>
    public static Entitas.IMatcher<SpawnEntity> SpawnLightningBoost {
        get {
            if (_matcherSpawnLightningBoost == null) {
                var matcher = (Entitas.Matcher<SpawnEntity>)Entitas.Matcher<SpawnEntity>.AllOf(SpawnComponentsLookup.SpawnLightningBoost);
                matcher.componentNames = SpawnComponentsLookup.componentNames;
                _matcherSpawnLightningBoost = matcher;
            }

            return _matcherSpawnLightningBoost;
        }
    }

    static Entitas.IMatcher<SpawnEntity> _matcherSpawnMinion;

    /// <summary>
    /// Index 7, matching entities that carry SpawnMinion.
    /// </summary>
    public static Entitas.IMatcher<SpawnEntity> SpawnMinion {
        get {
            if (_matcherSpawnMinion == null) {
                var matcher = (Entitas.Matcher<SpawnEntity>)Entitas.Matcher<SpawnEntity>.AllOf(SpawnComponentsLookup.SpawnMinion);
                matcher.componentNames = SpawnComponentsLookup.componentNames;
                _matcherSpawnMinion = matcher;
            }

            return _matcherSpawnMinion;
        }
    }

    static Entitas.IMatcher<SpawnEntity> _matcherSpawnPickup;

    /// <summary>
    /// Index 8, matching entities that carry SpawnPickup.
    /// </summary>
    public static Entitas.IMatcher<SpawnEntity> SpawnPickup {
        get {
            if (_matcherSpawnPickup == null) {
                var matcher = (Entitas.Matcher<SpawnEntity>)Entitas.Matcher<SpawnEntity>.AllOf(SpawnComponentsLookup.SpawnPickup);
                matcher.componentNames = SpawnComponentsLookup.componentNames;
                _matcherSpawnPickup = matcher;
            }

            return _matcherSpawnPickup;
        }
    }

    static Entitas.IMatcher<SpawnEntity> _matcherSpawnSatellite;

    /// <summary>
    /// Index 9, matching entities that carry SpawnSatellite.
    /// </summary>
    public static Entitas.IMatcher<SpawnEntity> SpawnSatellite {
        get {
            if (_matcherSpawnSatellite == null) {
                var matcher = (Entitas.Matcher<SpawnEntity>)Entitas.Matcher<SpawnEntity>.AllOf(SpawnComponentsLookup.SpawnSatellite);
                matcher.componentNames = SpawnComponentsLookup.componentNames;
                _matcherSpawnSatellite = matcher;
            }

            return _matcherSpawnSatellite;
        }
    }

    static Entitas.IMatcher<SpawnEntity> _matcherSpawnShieldBoost;

    /// <summary>
    /// Index 10, the last slot; a further Spawn component needs its own field and property in this
    /// same form, plus a matching lookup constant.
    /// </summary>
    public static Entitas.IMatcher<SpawnEntity> SpawnShieldBoost {
        get {
            if (_matcherSpawnShieldBoost == null) {
                var matcher = (Entitas.Matcher<SpawnEntity>)Entitas.Matcher<SpawnEntity>.AllOf(SpawnComponentsLookup.SpawnShieldBoost);
                matcher.componentNames = SpawnComponentsLookup.componentNames;
                _matcherSpawnShieldBoost = matcher;
            }

            return _matcherSpawnShieldBoost;
        }
    }
}
