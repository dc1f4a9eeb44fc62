/*
 * Whenever Elevation is added or replaced on an entity with a view, this writes its value into the
 * view transform's z and keeps x and y. For example, elevation 2 on a view at (5, 1, 0) moves it
 * to (5, 1, 2).
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class RenderElevationSystem : ReactiveSystem<GameEntity>
{
    public RenderElevationSystem(Contexts ctx) : base(ctx.game)
    {
    }
    
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.Elevation);
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasElevation && entity.hasView;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities)
        {
            Vector3 position = e.view.gameObject.transform.position;
            position.z = e.elevation.value;
            e.view.gameObject.transform.position = position;
        }
    }
}
