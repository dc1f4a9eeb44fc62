/*
 * When a bullet collides with a MegaAlien whose health is above 1, removes one point of health and
 * animates the alien shrinking to 0.88 of its current scale. Both ids of each collision event are
 * looked up in the game context, and nothing happens unless both resolve. SpreadImpactForceSystem
 * runs first on the same events and destroys an event only when the enemy dies, so such a
 * surviving alien's event still reaches this system.
 */
using Entitas;
using JetBrains.Annotations;
using UnityEngine;

public class ShrinkMegaAlienOnBulletCollisionSystem : ReactiveSystem<CollisionEntity>
{
    private readonly GameContext _gameCtx;
    private const int MegaAlienMinimumHealth = 1;
    
    public ShrinkMegaAlienOnBulletCollisionSystem(Contexts ctx) : base(ctx.collision)
    {
        _gameCtx = ctx.game;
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

            if (first != null && second != null)
            {
                GameEntity bullet = GetBullet(first, second);
                GameEntity enemy = GetEnemy(first, second);

                if (bullet != null && enemy != null)
                {
                    // Because health must exceed MegaAlienMinimumHealth, it never drops below 1
                    // here. For example, an alien at health 3 shrinks on two hits, 3 to 2 and 2 to
                    // 1, and the third hit is left for SpreadImpactForceSystem to kill.
                    if(enemy.enemy.Type == EnemyComponent.EnemyType.MegaAlien && enemy.health.value >  MegaAlienMinimumHealth)
                    {
                        enemy.ReplaceHealth(enemy.health.value - 1);
                        float scaleBy = 0.88f;
                        ScaleDownBy(enemy, scaleBy);
                    }
                }
            }
        });
    }


    /// <summary>
    /// Reuses the shrink animation component already on the view, adding one on the first hit. It
    /// animates from the scale component's value to that value times scaleBy, for example from (2,
    /// 2, 1) to (1.76, 1.76, 0.88).
    /// </summary>
    private void ScaleDownBy(GameEntity enemyEntity,  float scaleBy)
    {
        ScaleComponent scaleComponent = enemyEntity.scale;
        GameObject gameObject = enemyEntity.view.gameObject;
        MegaAlienShrinkAnimation shrinkAnimation = gameObject.GetComponent<MegaAlienShrinkAnimation>();
        if(shrinkAnimation == null)
        {
            shrinkAnimation = gameObject.AddComponent<MegaAlienShrinkAnimation>();
        }
        shrinkAnimation.EntityId = enemyEntity.entityId.id;
        shrinkAnimation.AnimateScale(ScaleComponentToVector3(scaleComponent),
            ScaleComponentToVector3(scaleComponent)*scaleBy);
    }
    
    /// <summary>
    /// Returns whichever entity is a bullet, checking first before second. The caller passes only
    /// non-null entities.
    /// </summary>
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
    
    private Vector3 ScaleComponentToVector3(ScaleComponent scaleComponent)
    {
        return new Vector3(scaleComponent.x, scaleComponent.y, scaleComponent.z);
    }
}
