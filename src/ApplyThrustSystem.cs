/*
 * Each time Thrust is added or replaced on an entity with gravity and a view, this pushes the
 * view's Rigidbody2D with the thrust force, after setting its gravity scale from Gravity.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public sealed class ApplyThrustSystem : ReactiveSystem<GameEntity>
{
    private readonly StateContext _stateCtx;

    public ApplyThrustSystem(Contexts ctx) : base(ctx.game)
    {
        _stateCtx = ctx.state;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.Thrust);
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasThrust 
            && entity.hasGravity
            && entity.hasView;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        entities.ForEach(entity =>
        {
            Rigidbody2D rigidbody2D = entity.view.gameObject.GetComponent<Rigidbody2D>();
            rigidbody2D.gravityScale = entity.gravity.value;
            // Velocity is cleared first, so each thrust starts from rest rather than adding to
            // earlier motion.
            rigidbody2D.velocity = Vector2.zero;

            // World thrust goes through AddRelativeForce, which rotates the force by the body's
            // rotation; other space types use AddForce without rotation.
            if (entity.thrust.SpaceType == WorldSpaceType.World)
            {
                rigidbody2D.AddRelativeForce(entity.thrust.value);
            }
            else
            {
                rigidbody2D.AddForce(entity.thrust.value);
            }
        });
    }
}
