/*
 * Typed accessors over the Time context's component slots: each of the six components has a
 * getter, a has check, and Add, Replace and Remove methods, all indexed through
 * TimeComponentsLookup. Add and Replace fetch an instance with CreateComponent, overwrite its
 * fields, then hand it to the base Entity, so callers never build components themselves. Reading a
 * getter for an absent component fails in the base class, so check the matching has property
 * first.
 */
using Entitas;

    public sealed class TimeEntity : Entity {

    public BackgroundSpeedComponent backgroundSpeed { get { return (BackgroundSpeedComponent)GetComponent(TimeComponentsLookup.BackgroundSpeed); } }
    public bool hasBackgroundSpeed { get { return HasComponent(TimeComponentsLookup.BackgroundSpeed); } }

    public void AddBackgroundSpeed(float newSpeed) {
        var index = TimeComponentsLookup.BackgroundSpeed;
        // CreateComponent may hand back a reused pooled instance still holding old values, which
        // is why every field is assigned before the add.
        var component = CreateComponent<BackgroundSpeedComponent>(index);
        component.Speed = newSpeed;
        // AddComponent fails if the entity already has a BackgroundSpeed; use
        // ReplaceBackgroundSpeed to change an existing value.
        AddComponent(index, component);
    }

    public void ReplaceBackgroundSpeed(float newSpeed) {
        var index = TimeComponentsLookup.BackgroundSpeed;
        var component = CreateComponent<BackgroundSpeedComponent>(index);
        component.Speed = newSpeed;
        // ReplaceComponent also works when no BackgroundSpeed exists yet, adding it in that case,
        // and the replaced instance goes back to the pool.
        ReplaceComponent(index, component);
    }

    public void RemoveBackgroundSpeed() {
        // Fails if the component is absent, so guard with hasBackgroundSpeed.
        RemoveComponent(TimeComponentsLookup.BackgroundSpeed);
    }

    public EnemySpawnDelayComponent enemySpawnDelay { get { return (EnemySpawnDelayComponent)GetComponent(TimeComponentsLookup.EnemySpawnDelay); } }
    public bool hasEnemySpawnDelay { get { return HasComponent(TimeComponentsLookup.EnemySpawnDelay); } }

    /// <summary>
    /// Same add pattern as BackgroundSpeed, storing a single Delay value.
    /// </summary>
    public void AddEnemySpawnDelay(float newDelay) {
        var index = TimeComponentsLookup.EnemySpawnDelay;
        var component = CreateComponent<EnemySpawnDelayComponent>(index);
        component.Delay = newDelay;
        AddComponent(index, component);
    }

    public void ReplaceEnemySpawnDelay(float newDelay) {
        var index = TimeComponentsLookup.EnemySpawnDelay;
        var component = CreateComponent<EnemySpawnDelayComponent>(index);
        component.Delay = newDelay;
        ReplaceComponent(index, component);
    }

    public void RemoveEnemySpawnDelay() {
        RemoveComponent(TimeComponentsLookup.EnemySpawnDelay);
    }

    public EnemySpeedComponent enemySpeed { get { return (EnemySpeedComponent)GetComponent(TimeComponentsLookup.EnemySpeed); } }
    public bool hasEnemySpeed { get { return HasComponent(TimeComponentsLookup.EnemySpeed); } }

    public void AddEnemySpeed(float newSpeed) {
        var index = TimeComponentsLookup.EnemySpeed;
        var component = CreateComponent<EnemySpeedComponent>(index);
        component.Speed = newSpeed;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing rather than adding lets the speed be changed at any point without removing it
    /// first.
    /// </summary>
    public void ReplaceEnemySpeed(float newSpeed) {
        var index = TimeComponentsLookup.EnemySpeed;
        var component = CreateComponent<EnemySpeedComponent>(index);
        component.Speed = newSpeed;
        ReplaceComponent(index, component);
    }

    public void RemoveEnemySpeed() {
        RemoveComponent(TimeComponentsLookup.EnemySpeed);
    }

    public RefillBulletComponent refillBullet { get { return (RefillBulletComponent)GetComponent(TimeComponentsLookup.RefillBullet); } }
    public bool hasRefillBullet { get { return HasComponent(TimeComponentsLookup.RefillBullet); } }

    public void AddRefillBullet(float newLastBulletRefillTime) {
        var index = TimeComponentsLookup.RefillBullet;
        var component = CreateComponent<RefillBulletComponent>(index);
        component.LastBulletRefillTime = newLastBulletRefillTime;
        AddComponent(index, component);
    }

    public void ReplaceRefillBullet(float newLastBulletRefillTime) {
        var index = TimeComponentsLookup.RefillBullet;
        var component = CreateComponent<RefillBulletComponent>(index);
        component.LastBulletRefillTime = newLastBulletRefillTime;
        ReplaceComponent(index, component);
    }

    public void RemoveRefillBullet() {
        RemoveComponent(TimeComponentsLookup.RefillBullet);
    }

    public ShootingSpeedComponent shootingSpeed { get { return (ShootingSpeedComponent)GetComponent(TimeComponentsLookup.ShootingSpeed); } }
    public bool hasShootingSpeed { get { return HasComponent(TimeComponentsLookup.ShootingSpeed); } }

    /// <summary>
    /// All three fields must be supplied together; one field can only be changed by replacing the
    /// whole component.
    /// </summary>
    public void AddShootingSpeed(bool newIsCooldownCompleted, float newCooldownInSeconds, float newLastBulletShootTime) {
        var index = TimeComponentsLookup.ShootingSpeed;
        var component = CreateComponent<ShootingSpeedComponent>(index);
        component.IsCooldownCompleted = newIsCooldownCompleted;
        component.CooldownInSeconds = newCooldownInSeconds;
        component.LastBulletShootTime = newLastBulletShootTime;
        AddComponent(index, component);
    }

    public void ReplaceShootingSpeed(bool newIsCooldownCompleted, float newCooldownInSeconds, float newLastBulletShootTime) {
        var index = TimeComponentsLookup.ShootingSpeed;
        var component = CreateComponent<ShootingSpeedComponent>(index);
        component.IsCooldownCompleted = newIsCooldownCompleted;
        component.CooldownInSeconds = newCooldownInSeconds;
        component.LastBulletShootTime = newLastBulletShootTime;
        // To change one field, pass the current values of the other two, e.g. with s =
        // shootingSpeed, call ReplaceShootingSpeed(true, s.CooldownInSeconds,
        // s.LastBulletShootTime).
        ReplaceComponent(index, component);
    }

    public void RemoveShootingSpeed() {
        RemoveComponent(TimeComponentsLookup.ShootingSpeed);
    }

    public TimeComponent time { get { return (TimeComponent)GetComponent(TimeComponentsLookup.Time); } }
    public bool hasTime { get { return HasComponent(TimeComponentsLookup.Time); } }

    /// <summary>
    /// The first argument is an int while the other two are floats, so a fractional elapsed time
    /// passed there must be converted explicitly.
    /// </summary>
    public void AddTime(int newTimeSinceMatchStarted, float newCurrentTime, float newTimeSinceGameOpened) {
        var index = TimeComponentsLookup.Time;
        var component = CreateComponent<TimeComponent>(index);
        component.TimeSinceMatchStarted = newTimeSinceMatchStarted;
        component.CurrentTime = newCurrentTime;
        component.TimeSinceGameOpened = newTimeSinceGameOpened;
        AddComponent(index, component);
    }

    public void ReplaceTime(int newTimeSinceMatchStarted, float newCurrentTime, float newTimeSinceGameOpened) {
        var index = TimeComponentsLookup.Time;
        var component = CreateComponent<TimeComponent>(index);
        component.TimeSinceMatchStarted = newTimeSinceMatchStarted;
        component.CurrentTime = newCurrentTime;
        component.TimeSinceGameOpened = newTimeSinceGameOpened;
        // A replace is reported to groups and collectors watching Time, so reactive systems
        // triggered on TimeMatcher.Time see the entity again after each ReplaceTime.
        ReplaceComponent(index, component);
    }

    public void RemoveTime() {
        // Removing Time leaves the entity otherwise intact; the time getter fails afterwards until
        // Time is added again.
        RemoveComponent(TimeComponentsLookup.Time);
    }
}
