using Entitas;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Puts newly viewed bullets and their direct children on the Bullet layer so physics layer rules
/// apply to them.
/// </summary>
public sealed class AssignBulletLayerSystem : ReactiveSystem<GameEntity>
{
    private const string LayerName = "Bullet";
    
    public AssignBulletLayerSystem(Contexts ctx) : base(ctx.game)
    {}

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.Bullet);
    }

    protected override bool Filter(GameEntity entity)
    {
        // A bullet without a view has no GameObject to change, so it is skipped.
        return entity.isBullet && entity.hasView;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        entities.ForEach(entity =>
        {
            // Retrieve the integer representation of the layer and assign it
            int targetLayer = LayerMask.NameToLayer(LayerName);
            GameObject entityView = entity.view.gameObject;
            
            // Assign the layer to the parent.
            entityView.layer = targetLayer;
            
            // Assign it to all the children.
            foreach (Transform child in entityView.transform)
            {
                child.gameObject.layer = targetLayer;
            }
        });
    }
}
