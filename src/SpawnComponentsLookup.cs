/// <summary>
/// Gives each Spawn-context component a fixed index from 0 to 10, which is also its position in
/// componentNames and componentTypes. SpawnEntity and SpawnMatcher reach components only through
/// these constants, so changing an index means changing both arrays at that position too.
/// </summary>
public static class SpawnComponentsLookup {

    public const int SpawnBoss = 0;
    public const int SpawnBulletBoost = 1;
    public const int SpawnBullet = 2;
    public const int SpawnCow = 3;
    public const int SpawnEnemy = 4;
    public const int SpawnJeff = 5;
    public const int SpawnLightningBoost = 6;
    public const int SpawnMinion = 7;
    public const int SpawnPickup = 8;
    public const int SpawnSatellite = 9;
    public const int SpawnShieldBoost = 10;

    /// <summary>
    /// Equals the length of both arrays. SpawnContext passes it to Entitas to size each entity's
    /// component storage, so adding a component means raising this too.
    /// </summary>
    public const int TotalComponents = 11;

    public static readonly string[] componentNames = {
        "SpawnBoss",
        "SpawnBulletBoost",
        "SpawnBullet",
        "SpawnCow",
        "SpawnEnemy",
        "SpawnJeff",
        "SpawnLightningBoost",
        "SpawnMinion",
        "SpawnPickup",
        "SpawnSatellite",
        "SpawnShieldBoost"
    };

    public static readonly System.Type[] componentTypes = {
        typeof(SpawnBossComponent),
        typeof(SpawnBulletBoostComponent),
        typeof(SpawnBulletComponent),
        typeof(SpawnCowComponent),
        typeof(SpawnEnemyComponent),
        typeof(SpawnJeffComponent),
        typeof(SpawnLightningBoostComponent),
        typeof(SpawnMinionComponent),
        typeof(SpawnPickupComponent),
        typeof(SpawnSatelliteComponent),
        typeof(SpawnShieldBoostComponent)
    };
}
