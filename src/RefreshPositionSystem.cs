/*
 * Each frame, this copies every positioned entity's view transform position back into its Position
 * component, so Position follows wherever the view has moved.
 */
using Entitas;
using UnityEngine;

public sealed class RefreshPositionSystem : IExecuteSystem
{
    private readonly IGroup<GameEntity> _entities;

    public RefreshPositionSystem(Contexts ctx)
    {
        _entities = ctx.game.GetGroup(GameMatcher.Position);
    }

    public void Execute()
    {
        foreach (var entity in _entities.GetEntities())
        {
            if (entity.hasPosition
                && entity.hasView
                && !entity.hasSpawnPosition)
            {
                Transform viewTransform = entity.view.gameObject.GetComponent<Transform>();

                if (viewTransform != null)
                {
                    entity.ReplacePosition(viewTransform.position, true);
                }
            }
        }
    }
}
