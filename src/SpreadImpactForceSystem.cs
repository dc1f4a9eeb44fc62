/*
 * Resolves collision events between bullets, enemies and the shielded player, looking up both ids
 * of each event in the game context. When a bullet hits an enemy that can be killed, the enemy is
 * paralyzed, marked pre-death and pushed with twice the collision force. The bullet's health is
 * set to 0 whether or not the enemy died. A shielded player touching any enemy other than a
 * satellite does the same to it. PlayEnemyDeathSoundSystem later plays a death sound for enemies
 * with the pre-death flag.
 */
using Entitas;
using JetBrains.Annotations;

public sealed class SpreadImpactForceSystem : ReactiveSystem<CollisionEntity>
{
    private readonly GameContext _gameCtx;
    private readonly AudioContext _audioCtx;

    private const int MegaAlienMinimumHealth = 1;
    
    public SpreadImpactForceSystem(Contexts ctx) : base(ctx.collision)
    {
        _gameCtx = ctx.game;
        _audioCtx = ctx.audio;
    }

    protected override ICollector<CollisionEntity> GetTrigger(IContext<CollisionEntity> context)
    {
        return context.CreateCollector(CollisionMatcher.CollisionEvent);
    }

    protected override bool Filter(CollisionEntity entity)
    {
        return entity.hasCollisionEvent;
    }

    protected override void Execute(System.Collections.Generic.List<CollisionEntity> entities)
    {
        entities.ForEach(entity =>
        {
            CollisionEventComponent collisionEvent = entity.collisionEvent;
            int entityId = collisionEvent.EntityId;
            int otherEntityId = collisionEvent.OtherEntityId;
            
            GameEntity first = _gameCtx.GetEntityWithEntityId(entityId);
            GameEntity second = _gameCtx.GetEntityWithEntityId(otherEntityId);

            // An event with an id that no longer resolves is skipped, because the helper methods
            // read both entities without null checks.
            if (first != null && second != null)
            {
                GameEntity bullet = GetBullet(first, second);
                GameEntity enemy = GetEnemy(first, second);
                GameEntity player = GetPlayer(first, second);

                // Enemy Killed by bullet
                if (bullet != null && enemy != null)
                {
                    // Destroying the event entity removes its collision event, so systems added
                    // later in CollisionSystems filter it out. A MegaAlien that survives keeps its
                    // event for ShrinkMegaAlienOnBulletCollisionSystem.
                    if (CanKillEnemy(enemy)) 
                    {
                        // Calculate spread of force and destroy enemy
                        SpreadImpactOnEntity(enemy, collisionEvent);
                        
                        // Destroy collision event. Play enemy death sound triggered by enemy in "pre-death" state only.
                        entity.Destroy();
                    }
                    
                    // A hit spends the bullet even when the enemy survives, as a satellite or a
                    // MegaAlien above minimum health does.
                    DestoryBullet(bullet);
                }

                // Hit the shield and kills the enemy
                if (player != null && player.hasShieldBoost && enemy != null)
                {
                    // A satellite is left untouched, but its event is still destroyed, so later
                    // collision systems, including FlagPlayerCollidedWithSatelliteSystem, do not
                    // see a shielded player's contact with it.
                    if (!IsEnemyIgnoredByShield(enemy))
                    {
                        // Calculate spread of force and destroy enemy
                        SpreadImpactOnEntity(enemy, collisionEvent);
                    }
                    
                    // Destroy collision event. Play enemy death sound triggered by enemy in "pre-death" state only.
                    entity.Destroy();
                }
            }
        });
    }

    private bool IsEnemyIgnoredByShield(GameEntity enemyEntity)
    {
        if (enemyEntity.enemy.Type == EnemyComponent.EnemyType.Satellite)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Thrust is the collision force doubled and applied in local space; for example, a force of 3
    /// along x becomes 6.
    /// </summary>
    private void SpreadImpactOnEntity(GameEntity entity, CollisionEventComponent collisionEvent)
    {
        entity.isParalyzeMovement = true;
        entity.isEnemyInPreDeath = true;
        entity.ReplaceThrust(collisionEvent.Force * 2, WorldSpaceType.Local);
    }

    /// <summary>
    /// A bullet can never kill a satellite, and can kill a MegaAlien only once its health is at or
    /// below 1. Every other enemy can be killed on any hit; for example, a MegaAlien at health 2 is
    /// not killed.
    /// </summary>
    private bool CanKillEnemy(GameEntity enemyEntity)
    {
        if (enemyEntity.enemy.Type == EnemyComponent.EnemyType.Satellite)
        {
            return false;
        }
        
        if(enemyEntity.enemy.Type == EnemyComponent.EnemyType.MegaAlien && enemyEntity.health.value >  MegaAlienMinimumHealth)
        {
            return false;
        }
        return true;
    }
    
    [CanBeNull]
    private GameEntity GetBullet(GameEntity first, GameEntity second)
    {
        if (first.isBullet)
        {
            return first;
        }

        if (second.isBullet)
        {
            return second;
        }

        return null;
    }
    
    [CanBeNull]
    private GameEntity GetEnemy(GameEntity first, GameEntity second)
    {
        if (first.hasEnemy)
        {
            return first;
        }

        if (second.hasEnemy)
        {
            return second;
        }

        return null;
    }
    
    /// <summary>
    /// Returns whichever entity is the player, checking first before second, or null.
    /// </summary>
    [CanBeNull]
    private GameEntity GetPlayer(GameEntity first, GameEntity second)
    {
        if (first.isPlayer)
        {
            return first;
        }

        if (second.isPlayer)
        {
            return second;
        }

        return null;
    }

    /// <summary>
    /// Only a bullet entity is changed, and its health becomes 0.
    /// </summary>
    private void DestoryBullet(GameEntity gameEntity)
    {
        if (gameEntity.isBullet)
        {
            gameEntity.ReplaceHealth(0.0f);
        }
    }
}
