/*
 * Each frame, this scans the group matched by Enemy for player entities that have a view but no
 * assigned animation. Each one gets an EnemyAnimation of type Cow and is flagged, so this happens
 * only once per entity.
 */
using System.Linq;
using Entitas;
using UnityEngine;

public sealed class AddPlayerAnimationSystems : IExecuteSystem
{
    private readonly IGroup<GameEntity> _entities;

    public AddPlayerAnimationSystems(Contexts ctx)
    {
        _entities = ctx.game.GetGroup(GameMatcher.Enemy);
    }

    public void Execute()
    {
        _entities.GetEntities().ToList().FindAll(entity =>
        {
            return entity.isPlayer 
                && entity.hasView && !entity.isPlayerAnimationAssigned;
        }).ForEach(entity =>
        {
            EnemyAnimation component = entity.view.gameObject.AddComponent<EnemyAnimation>();
            component.Type = EnemyComponent.EnemyType.Cow;

            entity.isPlayerAnimationAssigned = true;
        });
    }
}
