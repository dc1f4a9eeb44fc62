/// <summary>
/// Maps each Game-context component to a fixed index from 0 to 30, and provides two arrays,
/// componentNames and componentTypes, whose positions line up with those indexes. GameContext
/// passes TotalComponents and both arrays to its base constructor, and each GameMatcher property
/// builds its matcher from one of these indexes. Index i must name the same component in all three
/// places: Position is 21, componentNames[21] is "Position" and componentTypes[21] is
/// PositionComponent. Inserting a component means shifting every later index and both arrays
/// together.
/// </summary>
public static class GameComponentsLookup {

    public const int Animation = 0;
    public const int BulletBoost = 1;
    public const int Bullet = 2;
    public const int BulletCounter = 3;
    public const int Collision = 4;
    public const int Destroyed = 5;
    public const int Elevation = 6;
    public const int EnemyAnimationAssigned = 7;
    public const int Enemy = 8;
    public const int EnemyInPreDeath = 9;
    public const int EntityId = 10;
    public const int Gravity = 11;
    public const int Health = 12;
    public const int InitialPositionApplied = 13;
    public const int LightningBoost = 14;
    public const int MoveComplete = 15;
    public const int Move = 16;
    public const int ParalyzeMovement = 17;
    public const int Pickup = 18;
    public const int PlayerAnimationAssigned = 19;
    public const int Player = 20;
    public const int Position = 21;
    public const int Rotation = 22;
    public const int Scale = 23;
    public const int ShieldBoost = 24;
    public const int ShootBullet = 25;
    public const int SpawnEntityId = 26;
    public const int SpawnPosition = 27;
    public const int Sprite = 28;
    public const int Thrust = 29;
    public const int View = 30;

    /// <summary>
    /// Must equal the number of indexes above, 0 through 30 giving 31, and the length of both
    /// arrays; GameContext passes it to its base constructor.
    /// </summary>
    public const int TotalComponents = 31;

    /// <summary>
    /// Ordered by index; GameMatcher attaches this array to each matcher it builds.
    /// </summary>
    public static readonly string[] componentNames = {
        "Animation",
        "BulletBoost",
        "Bullet",
        "BulletCounter",
        "Collision",
        "Destroyed",
        "Elevation",
        "EnemyAnimationAssigned",
        "Enemy",
        "EnemyInPreDeath",
        "EntityId",
        "Gravity",
        "Health",
        "InitialPositionApplied",
        "LightningBoost",
        "MoveComplete",
        "Move",
        "ParalyzeMovement",
        "Pickup",
        "PlayerAnimationAssigned",
        "Player",
        "Position",
        "Rotation",
        "Scale",
        "ShieldBoost",
        "ShootBullet",
        "SpawnEntityId",
        "SpawnPosition",
        "Sprite",
        "Thrust",
        "View"
    };

    /// <summary>
    /// Same order as componentNames; index 26 holds the SpawnEntityId class, which lacks the
    /// Component suffix.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(AnimationComponent),
        typeof(BulletBoostComponent),
        typeof(BulletComponent),
        typeof(BulletCounterComponent),
        typeof(CollisionComponent),
        typeof(DestroyedComponent),
        typeof(ElevationComponent),
        typeof(EnemyAnimationAssignedComponent),
        typeof(EnemyComponent),
        typeof(EnemyInPreDeathComponent),
        typeof(EntityIdComponent),
        typeof(GravityComponent),
        typeof(HealthComponent),
        typeof(InitialPositionAppliedComponent),
        typeof(LightningBoostComponent),
        typeof(MoveCompleteComponent),
        typeof(MoveComponent),
        typeof(ParalyzeMovementComponent),
        typeof(PickupComponent),
        typeof(PlayerAnimationAssignedComponent),
        typeof(PlayerComponent),
        typeof(PositionComponent),
        typeof(RotationComponent),
        typeof(ScaleComponent),
        typeof(ShieldBoostComponent),
        typeof(ShootBulletComponent),
        typeof(SpawnEntityId),
        typeof(SpawnPositionComponent),
        typeof(SpriteComponent),
        typeof(ThrustComponent),
        typeof(ViewComponent)
    };
}
