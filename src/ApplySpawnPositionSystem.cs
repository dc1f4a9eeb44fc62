/*
 * This moves an entity to its SpawnPosition once: it copies the value into Position and places the
 * view transform there. It then removes SpawnPosition, so RefreshPositionSystem resumes syncing
 * from the transform.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public sealed class ApplySpawnPositionSystem : ReactiveSystem<GameEntity>
{
    public ApplySpawnPositionSystem(Contexts ctx) : base(ctx.game)
    {

    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.SpawnPosition);
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasSpawnPosition;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        entities.ForEach(entity =>
        {
            entity.ReplacePosition(entity.spawnPosition.Value, false);

            Vector3 newPosition = entity.position.value;
            // z comes from Elevation when present and otherwise stays at the view's current z, so
            // spawn (3, 4) with elevation 2 lands at (3, 4, 2).
            newPosition.z = entity.hasElevation ? entity.elevation.value : entity.view.gameObject.transform.position.z;
            entity.view.gameObject.transform.position = newPosition;

            entity.RemoveSpawnPosition();
        });
    }
}
