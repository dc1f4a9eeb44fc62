/*
 * When Pickup is added to an entity with a view, this attaches a Pickup.PickupView to the view's
 * GameObject and gives it the entity's id and pickup type.
 */
using System.Collections.Generic;
using Entitas;

public sealed class RenderBoostPulseEffectSystem : ReactiveSystem<GameEntity>
{
    public RenderBoostPulseEffectSystem(Contexts ctx) : base(ctx.game)
    {
    }
    
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.Pickup);
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasPickup 
            && entity.hasView;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        entities.ForEach(entity =>
        {
            Pickup.PickupView pickupView = entity.view.gameObject.AddComponent<Pickup.PickupView>();
            // entityId is read without a check, so the entity must already have an EntityId.
            pickupView.EntityId = entity.entityId.id;
            pickupView.Type = entity.pickup.Type;
        });
    }
}
