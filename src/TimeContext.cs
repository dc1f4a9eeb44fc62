/// <summary>
/// Holds the Time context's unique components, each on at most one entity of its own, with the same
/// six members for each of the six components: an entity getter that asks that component's group
/// for its single entity, a component getter, a presence check, Set, which creates the entity,
/// Replace, which updates it or creates it, and Remove, which destroys it. The systems call Replace
/// from Initialize and every frame, so the first call creates the entity and later calls change its
/// value in place. Set throws if the entity already exists.
/// </summary>
public sealed class TimeContext : Entitas.Context<TimeEntity> {

    /// <summary>
    /// Passes TimeComponentsLookup's component count, names and types, starts creation indexes at 0
    /// and gives each entity a SafeAERC, which throws when the same owner retains twice or releases
    /// without having retained.
    /// </summary>
    public TimeContext()
        : base(
            TimeComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Time",
                TimeComponentsLookup.componentNames,
                TimeComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity)
        ) {
    }

    /// <summary>
    /// GetGroup returns the cached group for this matcher; GetSingleEntity yields null when no
    /// entity has the component and throws when more than one does.
    /// </summary>
    public TimeEntity backgroundSpeedEntity { get { return GetGroup(TimeMatcher.BackgroundSpeed).GetSingleEntity(); } }
    /// <summary>
    /// With no entity holding the component this dereferences null, so check hasBackgroundSpeed
    /// first wherever absence is possible.
    /// </summary>
    public BackgroundSpeedComponent backgroundSpeed { get { return backgroundSpeedEntity.backgroundSpeed; } }
    public bool hasBackgroundSpeed { get { return backgroundSpeedEntity != null; } }

    /// <summary>
    /// Creates a new entity instead of adding the component to an existing one, so each unique
    /// component sits on its own entity.
    /// </summary>
    public TimeEntity SetBackgroundSpeed(float newSpeed) {
        if (hasBackgroundSpeed) {
            throw new System.InvalidOperationException("Could not set BackgroundSpeed! " + this + " already has an entity with BackgroundSpeedComponent!");
        }
        var entity = CreateEntity();
        entity.AddBackgroundSpeed(newSpeed);
        return entity;
    }

    /// <summary>
    /// Example: a first call with 2.5 finds no entity and creates one through SetBackgroundSpeed; a
    /// later call with 3 replaces the component on that same entity, so the entity count stays at
    /// one.
    /// </summary>
    public void ReplaceBackgroundSpeed(float newSpeed) {
        var entity = backgroundSpeedEntity;
        if (entity == null) {
            entity = SetBackgroundSpeed(newSpeed);
        } else {
            entity.ReplaceBackgroundSpeed(newSpeed);
        }
    }

    public void RemoveBackgroundSpeed() {
        // Destroys the whole entity, not just the component, and fails on a null entity if none
        // exists.
        backgroundSpeedEntity.Destroy();
    }

    public TimeEntity enemySpawnDelayEntity { get { return GetGroup(TimeMatcher.EnemySpawnDelay).GetSingleEntity(); } }
    public EnemySpawnDelayComponent enemySpawnDelay { get { return enemySpawnDelayEntity.enemySpawnDelay; } }
    public bool hasEnemySpawnDelay { get { return enemySpawnDelayEntity != null; } }

    public TimeEntity SetEnemySpawnDelay(float newDelay) {
        if (hasEnemySpawnDelay) {
            throw new System.InvalidOperationException("Could not set EnemySpawnDelay! " + this + " already has an entity with EnemySpawnDelayComponent!");
        }
        var entity = CreateEntity();
        entity.AddEnemySpawnDelay(newDelay);
        return entity;
    }

    /// <summary>
    /// UpdateSpeedSystem passes delay + delay * percentage each Game-state frame, so a delay of 2
    /// with a percentage of -0.01 becomes 1.98.
    /// </summary>
    public void ReplaceEnemySpawnDelay(float newDelay) {
        var entity = enemySpawnDelayEntity;
        if (entity == null) {
            entity = SetEnemySpawnDelay(newDelay);
        } else {
            entity.ReplaceEnemySpawnDelay(newDelay);
        }
    }

    public void RemoveEnemySpawnDelay() {
        enemySpawnDelayEntity.Destroy();
    }

    public TimeEntity enemySpeedEntity { get { return GetGroup(TimeMatcher.EnemySpeed).GetSingleEntity(); } }
    public EnemySpeedComponent enemySpeed { get { return enemySpeedEntity.enemySpeed; } }
    public bool hasEnemySpeed { get { return enemySpeedEntity != null; } }

    public TimeEntity SetEnemySpeed(float newSpeed) {
        if (hasEnemySpeed) {
            throw new System.InvalidOperationException("Could not set EnemySpeed! " + this + " already has an entity with EnemySpeedComponent!");
        }
        var entity = CreateEntity();
        entity.AddEnemySpeed(newSpeed);
        return entity;
    }

    public void ReplaceEnemySpeed(float newSpeed) {
        var entity = enemySpeedEntity;
        if (entity == null) {
            entity = SetEnemySpeed(newSpeed);
        } else {
            entity.ReplaceEnemySpeed(newSpeed);
        }
    }

    public void RemoveEnemySpeed() {
        enemySpeedEntity.Destroy();
    }

    public TimeEntity refillBulletEntity { get { return GetGroup(TimeMatcher.RefillBullet).GetSingleEntity(); } }
    public RefillBulletComponent refillBullet { get { return refillBulletEntity.refillBullet; } }
    public bool hasRefillBullet { get { return refillBulletEntity != null; } }

    public TimeEntity SetRefillBullet(float newLastBulletRefillTime) {
        if (hasRefillBullet) {
            throw new System.InvalidOperationException("Could not set RefillBullet! " + this + " already has an entity with RefillBulletComponent!");
        }
        var entity = CreateEntity();
        entity.AddRefillBullet(newLastBulletRefillTime);
        return entity;
    }

    public void ReplaceRefillBullet(float newLastBulletRefillTime) {
        var entity = refillBulletEntity;
        if (entity == null) {
            entity = SetRefillBullet(newLastBulletRefillTime);
        } else {
            entity.ReplaceRefillBullet(newLastBulletRefillTime);
        }
    }

    public void RemoveRefillBullet() {
        refillBulletEntity.Destroy();
    }

    public TimeEntity shootingSpeedEntity { get { return GetGroup(TimeMatcher.ShootingSpeed).GetSingleEntity(); } }
    public ShootingSpeedComponent shootingSpeed { get { return shootingSpeedEntity.shootingSpeed; } }
    public bool hasShootingSpeed { get { return shootingSpeedEntity != null; } }

    /// <summary>
    /// Arguments in order: whether the cooldown has passed, the cooldown length in seconds and when
    /// the last bullet was shot; UpdateShootingSpeedSystem recomputes the first from the other two
    /// every frame.
    /// </summary>
    public TimeEntity SetShootingSpeed(bool newIsCooldownCompleted, float newCooldownInSeconds, float newLastBulletShootTime) {
        if (hasShootingSpeed) {
            throw new System.InvalidOperationException("Could not set ShootingSpeed! " + this + " already has an entity with ShootingSpeedComponent!");
        }
        var entity = CreateEntity();
        entity.AddShootingSpeed(newIsCooldownCompleted, newCooldownInSeconds, newLastBulletShootTime);
        return entity;
    }

    public void ReplaceShootingSpeed(bool newIsCooldownCompleted, float newCooldownInSeconds, float newLastBulletShootTime) {
        var entity = shootingSpeedEntity;
        if (entity == null) {
            entity = SetShootingSpeed(newIsCooldownCompleted, newCooldownInSeconds, newLastBulletShootTime);
        } else {
            entity.ReplaceShootingSpeed(newIsCooldownCompleted, newCooldownInSeconds, newLastBulletShootTime);
        }
    }

    public void RemoveShootingSpeed() {
        shootingSpeedEntity.Destroy();
    }

    public TimeEntity timeEntity { get { return GetGroup(TimeMatcher.Time).GetSingleEntity(); } }
    public TimeComponent time { get { return timeEntity.time; } }
    public bool hasTime { get { return timeEntity != null; } }

    /// <summary>
    /// TimeSinceMatchStarted counts whole seconds as an int, while the two float times come from
    /// Unity's clocks through UpdateTimeSystem.
    /// </summary>
    public TimeEntity SetTime(int newTimeSinceMatchStarted, float newCurrentTime, float newTimeSinceGameOpened) {
        if (hasTime) {
            throw new System.InvalidOperationException("Could not set Time! " + this + " already has an entity with TimeComponent!");
        }
        var entity = CreateEntity();
        entity.AddTime(newTimeSinceMatchStarted, newCurrentTime, newTimeSinceGameOpened);
        return entity;
    }

    /// <summary>
    /// UpdateTimeSystem calls this from Initialize and every frame, so the time getter finds an
    /// entity once that system has initialized.
    /// </summary>
    public void ReplaceTime(int newTimeSinceMatchStarted, float newCurrentTime, float newTimeSinceGameOpened) {
        var entity = timeEntity;
        if (entity == null) {
            entity = SetTime(newTimeSinceMatchStarted, newCurrentTime, newTimeSinceGameOpened);
        } else {
            entity.ReplaceTime(newTimeSinceMatchStarted, newCurrentTime, newTimeSinceGameOpened);
        }
    }

    public void RemoveTime() {
        timeEntity.Destroy();
    }
}
