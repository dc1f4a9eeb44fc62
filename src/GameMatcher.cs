/*
 * Gives each Game component a lazily built AllOf matcher over its single GameComponentsLookup
 * index, cached in a static field so every later read returns the same object. Each property
 * checks its field, builds the matcher on first read, attaches componentNames and stores it. The
 * four AllOf/AnyOf methods forward to Entitas's Matcher for combining indexes or matchers; they
 * build a new matcher on each call and attach no names. The static caches are shared across all
 * Contexts instances and Contexts.Reset does not clear them.
 */
using Entitas;

/// <summary>
/// One cached single-component matcher per Game component, plus pass-throughs for building compound
/// matchers.
/// </summary>
public sealed class GameMatcher {

    /// <summary>
    /// One cache field per property below; each stays null until its property is first read.
    /// </summary>
    static IMatcher<GameEntity> _matcherAnimation;
    static IMatcher<GameEntity> _matcherBulletBoost;
    static IMatcher<GameEntity> _matcherBullet;
    static IMatcher<GameEntity> _matcherBulletCounter;
    static IMatcher<GameEntity> _matcherCollision;
    static IMatcher<GameEntity> _matcherDestroyed;
    static IMatcher<GameEntity> _matcherElevation;
    static IMatcher<GameEntity> _matcherEnemyAnimationAssigned;
    static IMatcher<GameEntity> _matcherEnemy;
    static IMatcher<GameEntity> _matcherEnemyInPreDeath;
    static IMatcher<GameEntity> _matcherEntityId;
    static IMatcher<GameEntity> _matcherGravity;
    static IMatcher<GameEntity> _matcherHealth;
    static IMatcher<GameEntity> _matcherInitialPositionApplied;
    static IMatcher<GameEntity> _matcherLightningBoost;
    static IMatcher<GameEntity> _matcherMoveComplete;
    static IMatcher<GameEntity> _matcherMove;
    static IMatcher<GameEntity> _matcherParalyzeMovement;
    static IMatcher<GameEntity> _matcherPickup;
    static IMatcher<GameEntity> _matcherPlayerAnimationAssigned;
    static IMatcher<GameEntity> _matcherPlayer;
    static IMatcher<GameEntity> _matcherPosition;
    static IMatcher<GameEntity> _matcherRotation;
    static IMatcher<GameEntity> _matcherScale;
    static IMatcher<GameEntity> _matcherShieldBoost;
    static IMatcher<GameEntity> _matcherShootBullet;
    static IMatcher<GameEntity> _matcherSpawnEntityId;
    static IMatcher<GameEntity> _matcherSpawnPosition;
    static IMatcher<GameEntity> _matcherSprite;
    static IMatcher<GameEntity> _matcherThrust;
    static IMatcher<GameEntity> _matcherView;

    /// <summary>
    /// Index 0: matches entities holding Animation, whatever else they hold.
    /// </summary>
    public static IMatcher<GameEntity> Animation { get {
        if (_matcherAnimation == null) {
            // Cast to the concrete Matcher so that componentNames can be set on it.
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Animation);
            // Names let the matcher describe itself by component names rather than bare indexes.
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherAnimation = matcher;
        }

        return _matcherAnimation;
    } }

    /// <summary>
    /// Index 1: matches entities holding BulletBoost.
    /// </summary>
    public static IMatcher<GameEntity> BulletBoost { get {
        if (_matcherBulletBoost == null) {
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.BulletBoost);
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherBulletBoost = matcher;
        }

        return _matcherBulletBoost;
    } }

    /// <summary>
    /// Index 2: matches every entity flagged as Bullet.
    /// </summary>
    public static IMatcher<GameEntity> Bullet { get {
        if (_matcherBullet == null) {
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Bullet);
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherBullet = matcher;
        }

        return _matcherBullet;
    } }

    /// <summary>
    /// Index 3: GameContext's unique bulletCounter accessors read this group's single entity.
    /// </summary>
    public static IMatcher<GameEntity> BulletCounter { get {
        if (_matcherBulletCounter == null) {
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.BulletCounter);
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherBulletCounter = matcher;
        }

        return _matcherBulletCounter;
    } }

    /// <summary>
    /// Index 4: matches entities holding a Collision collider.
    /// </summary>
    public static IMatcher<GameEntity> Collision { get {
        if (_matcherCollision == null) {
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Collision);
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherCollision = matcher;
        }

        return _matcherCollision;
    } }

    /// <summary>
    /// Index 5: matches entities flagged as Destroyed.
    /// </summary>
    public static IMatcher<GameEntity> Destroyed { get {
        if (_matcherDestroyed == null) {
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Destroyed);
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherDestroyed = matcher;
        }

        return _matcherDestroyed;
    } }

    /// <summary>
    /// Index 6: matches entities holding Elevation.
    /// </summary>
    public static IMatcher<GameEntity> Elevation { get {
        if (_matcherElevation == null) {
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Elevation);
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherElevation = matcher;
        }

        return _matcherElevation;
    } }

    /// <summary>
    /// Index 7: matches entities flagged EnemyAnimationAssigned.
    /// </summary>
    public static IMatcher<GameEntity> EnemyAnimationAssigned { get {
        if (_matcherEnemyAnimationAssigned == null) {
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.EnemyAnimationAssigned);
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherEnemyAnimationAssigned = matcher;
        }

        return _matcherEnemyAnimationAssigned;
    } }

    /// <summary>
    /// Index 8: matches entities holding Enemy data.
    /// </summary>
    public static IMatcher<GameEntity> Enemy { get {
        if (_matcherEnemy == null) {
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Enemy);
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherEnemy = matcher;
        }

        return _matcherEnemy;
    } }

    /// <summary>
    /// Index 9: CowTestContinueWhenKilledSystem's collector fires on this matcher.
    /// </summary>
    public static IMatcher<GameEntity> EnemyInPreDeath { get {
        if (_matcherEnemyInPreDeath == null) {
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.EnemyInPreDeath);
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherEnemyInPreDeath = matcher;
        }

        return _matcherEnemyInPreDeath;
    } }

    /// <summary>
    /// Index 10: GameContext.GetEntityWithEntityId scans this group.
    /// </summary>
    public static IMatcher<GameEntity> EntityId { get {
        if (_matcherEntityId == null) {
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.EntityId);
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherEntityId = matcher;
        }

        return _matcherEntityId;
    } }

    /// <summary>
    /// Index 11: matches entities holding Gravity.
    /// </summary>
    public static IMatcher<GameEntity> Gravity { get {
        if (_matcherGravity == null) {
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Gravity);
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherGravity = matcher;
        }

        return _matcherGravity;
    } }

    /// <summary>
    /// Index 12: matches entities holding Health.
    /// </summary>
    public static IMatcher<GameEntity> Health { get {
        if (_matcherHealth == null) {
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Health);
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherHealth = matcher;
        }

        return _matcherHealth;
    } }

    /// <summary>
    /// Index 13: matches entities flagged InitialPositionApplied.
    /// </summary>
    public static IMatcher<GameEntity> InitialPositionApplied { get {
        if (_matcherInitialPositionApplied == null) {
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.InitialPositionApplied);
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherInitialPositionApplied = matcher;
        }

        return _matcherInitialPositionApplied;
    } }

    /// <summary>
    /// Index 14: matches entities holding LightningBoost.
    /// </summary>
    public static IMatcher<GameEntity> LightningBoost { get {
        if (_matcherLightningBoost == null) {
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.LightningBoost);
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherLightningBoost = matcher;
        }

        return _matcherLightningBoost;
    } }

    /// <summary>
    /// Index 15: matches entities flagged MoveComplete.
    /// </summary>
    public static IMatcher<GameEntity> MoveComplete { get {
        if (_matcherMoveComplete == null) {
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.MoveComplete);
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherMoveComplete = matcher;
        }

        return _matcherMoveComplete;
    } }

    /// <summary>
    /// Index 16: matches entities holding a Move vector.
    /// </summary>
    public static IMatcher<GameEntity> Move { get {
        if (_matcherMove == null) {
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Move);
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherMove = matcher;
        }

        return _matcherMove;
    } }

    /// <summary>
    /// Index 17; CommandPickupMoveSystem reads this flag per entity instead of through this
    /// matcher.
    /// </summary>
    public static IMatcher<GameEntity> ParalyzeMovement { get {
        if (_matcherParalyzeMovement == null) {
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.ParalyzeMovement);
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherParalyzeMovement = matcher;
        }

        return _matcherParalyzeMovement;
    } }

    /// <summary>
    /// Index 18: CommandPickupMoveSystem's group of pickups to move.
    /// </summary>
    public static IMatcher<GameEntity> Pickup { get {
        if (_matcherPickup == null) {
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Pickup);
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherPickup = matcher;
        }

        return _matcherPickup;
    } }

    /// <summary>
    /// Index 19: matches entities flagged PlayerAnimationAssigned.
    /// </summary>
    public static IMatcher<GameEntity> PlayerAnimationAssigned { get {
        if (_matcherPlayerAnimationAssigned == null) {
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.PlayerAnimationAssigned);
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherPlayerAnimationAssigned = matcher;
        }

        return _matcherPlayerAnimationAssigned;
    } }

    /// <summary>
    /// Index 20: GameContext.playerEntity reads this group's single entity.
    /// </summary>
    public static IMatcher<GameEntity> Player { get {
        if (_matcherPlayer == null) {
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Player);
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherPlayer = matcher;
        }

        return _matcherPlayer;
    } }

    /// <summary>
    /// Index 21: matches entities holding Position.
    /// </summary>
    public static IMatcher<GameEntity> Position { get {
        if (_matcherPosition == null) {
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Position);
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherPosition = matcher;
        }

        return _matcherPosition;
    } }

    /// <summary>
    /// Index 22: matches entities holding Rotation.
    /// </summary>
    public static IMatcher<GameEntity> Rotation { get {
        if (_matcherRotation == null) {
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Rotation);
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherRotation = matcher;
        }

        return _matcherRotation;
    } }

    /// <summary>
    /// Index 23: matches entities holding Scale.
    /// </summary>
    public static IMatcher<GameEntity> Scale { get {
        if (_matcherScale == null) {
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Scale);
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherScale = matcher;
        }

        return _matcherScale;
    } }

    /// <summary>
    /// Index 24: matches entities holding ShieldBoost.
    /// </summary>
    public static IMatcher<GameEntity> ShieldBoost { get {
        if (_matcherShieldBoost == null) {
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.ShieldBoost);
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherShieldBoost = matcher;
        }

        return _matcherShieldBoost;
    } }

    /// <summary>
    /// Index 25: matches entities holding a ShootBullet request.
    /// </summary>
    public static IMatcher<GameEntity> ShootBullet { get {
        if (_matcherShootBullet == null) {
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.ShootBullet);
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherShootBullet = matcher;
        }

        return _matcherShootBullet;
    } }

    /// <summary>
    /// Index 26: matches entities holding the SpawnEntityId component class.
    /// </summary>
    public static IMatcher<GameEntity> SpawnEntityId { get {
        if (_matcherSpawnEntityId == null) {
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.SpawnEntityId);
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherSpawnEntityId = matcher;
        }

        return _matcherSpawnEntityId;
    } }

    /// <summary>
    /// Index 27: matches entities holding SpawnPosition.
    /// </summary>
    public static IMatcher<GameEntity> SpawnPosition { get {
        if (_matcherSpawnPosition == null) {
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.SpawnPosition);
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherSpawnPosition = matcher;
        }

        return _matcherSpawnPosition;
    } }

    /// <summary>
    /// Index 28: matches entities holding Sprite.
    /// </summary>
    public static IMatcher<GameEntity> Sprite { get {
        if (_matcherSprite == null) {
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Sprite);
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherSprite = matcher;
        }

        return _matcherSprite;
    } }

    /// <summary>
    /// Index 29: matches entities holding Thrust.
    /// </summary>
    public static IMatcher<GameEntity> Thrust { get {
        if (_matcherThrust == null) {
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Thrust);
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherThrust = matcher;
        }

        return _matcherThrust;
    } }

    /// <summary>
    /// Index 30, the last: matches entities holding View.
    /// </summary>
    public static IMatcher<GameEntity> View { get {
        if (_matcherView == null) {
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.View);
            matcher.componentNames = GameComponentsLookup.componentNames;
            _matcherView = matcher;
        }

        return _matcherView;
    } }

    /// <summary>
    /// Matches entities holding every listed index, e.g. AllOf(GameComponentsLookup.Pickup,
    /// GameComponentsLookup.Position) needs both 18 and 21.
    /// </summary>
    public static IAllOfMatcher<GameEntity> AllOf(params int[] indices) {
        return Matcher<GameEntity>.AllOf(indices);
    }

    /// <summary>
    /// Same as the index form, but takes existing matchers such as GameMatcher.Pickup.
    /// </summary>
    public static IAllOfMatcher<GameEntity> AllOf(params IMatcher<GameEntity>[] matchers) {
        return Matcher<GameEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Matches entities holding at least one listed index; AnyOf(8, 20) covers enemies and the
    /// player.
    /// </summary>
    public static IAnyOfMatcher<GameEntity> AnyOf(params int[] indices) {
        return Matcher<GameEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Same as the index form, but takes existing matchers such as GameMatcher.Player.
    /// </summary>
    public static IAnyOfMatcher<GameEntity> AnyOf(params IMatcher<GameEntity>[] matchers) {
        return Matcher<GameEntity>.AnyOf(matchers);
    }
}
