/*
 * When Gravity is added to an entity with a view, this attaches a Rigidbody2D to the view's
 * GameObject, which ApplyThrustSystem later pushes.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public sealed class AddGravitySystem : ReactiveSystem<GameEntity>
{
    public AddGravitySystem(Contexts ctx) : base(ctx.game)
    {

    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.Gravity);
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasGravity 
            && entity.hasView;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        entities.ForEach(entity =>
        {
            Rigidbody2D rigidbody2D = entity.view.gameObject.AddComponent<Rigidbody2D>();
            // The body starts unsimulated; IsRigidbodySimulatedSystem switches it on for thrust
            // entities and the player, depending on the game state.
            rigidbody2D.simulated = false;
        });
    }                                      
}
