/// <summary>
/// Fixed component indices for the Time context: each index constant selects the matching entry in
/// componentNames and componentTypes, so the three must keep the same order, and TotalComponents
/// must equal the array lengths.
/// </summary>
public static class TimeComponentsLookup {

    public const int BackgroundSpeed = 0;
    public const int EnemySpawnDelay = 1;
    public const int EnemySpeed = 2;
    public const int RefillBullet = 3;
    public const int ShootingSpeed = 4;
    public const int Time = 5;
    
    public const int TotalComponents = 6;

    public static readonly string[] componentNames = {
        "BackgroundSpeed",
        "EnemySpawnDelay",
        "EnemySpeed",
        "RefillBullet",
        "ShootingSpeed",
        "Time"
    };

    public static readonly System.Type[] componentTypes = {
        typeof(BackgroundSpeedComponent),
        typeof(EnemySpawnDelayComponent),
        typeof(EnemySpeedComponent),
        typeof(RefillBulletComponent),
        typeof(ShootingSpeedComponent),
        typeof(TimeComponent)
    };
}
