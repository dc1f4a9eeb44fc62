/*
 * Each frame, this attaches an animation component to every enemy view that has none yet.
 * Satellites get a SatelliteAnimation, and every other enemy gets an EnemyAnimation set to its
 * enemy type.
 */
using System.Linq;
using Entitas;
using UnityEngine;

public sealed class AddEnemyAnimationsSystem : IExecuteSystem
{
    private readonly IGroup<GameEntity> _entities;

    public AddEnemyAnimationsSystem(Contexts ctx)
    {
        _entities = ctx.game.GetGroup(GameMatcher.Enemy);
    }

    public void Execute()
    {
        _entities.GetEntities().ToList().FindAll(entity =>
        {
            return entity.hasEnemy
                && entity.hasView && !entity.isEnemyAnimationAssigned;
        }).ForEach(entity =>
        {
            if (entity.enemy.Type == EnemyComponent.EnemyType.Satellite)
            {
                entity.view.gameObject.AddComponent<SatelliteAnimation>();
            }
            else
            {
                EnemyAnimation component = entity.view.gameObject.AddComponent<EnemyAnimation>();
                component.Type = entity.enemy.Type;
            }
            
            // This flag makes the next frame's filter skip the entity, so no second component is
            // added.
            entity.isEnemyAnimationAssigned = true;
        });
    }
}
