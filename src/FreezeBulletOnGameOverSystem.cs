/*
 * When the state entity's state is replaced with GameOver, freezes every bullet that has a view
 * and gravity by setting all constraints on its Rigidbody2D. A state change to any other value
 * fails the filter and does nothing.
 */
using Entitas;
using System.Linq;
using UnityEngine;

public class FreezeBulletOnGameOverSystem : ReactiveSystem<StateEntity>
{
    private readonly IGroup<GameEntity> _bullets;

    public FreezeBulletOnGameOverSystem(Contexts ctx) : base(ctx.state)
    {
        _bullets = ctx.game.GetGroup(GameMatcher.Bullet);
    }

    protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
    {
        return context.CreateCollector(StateMatcher.State);
    }

    protected override bool Filter(StateEntity entity)
    {
        return entity.hasState && entity.state.GameState == StateComponent.State.GameOver;
    }

    protected override void Execute(System.Collections.Generic.List<StateEntity> entities)
    {
        entities.ForEach(entity =>
        {
            _bullets.GetEntities().ToList().ForEach(bulletEntity =>
            {
                // Bullets without a view have no GameObject to freeze and are left as they are.
                if (bulletEntity.hasView && bulletEntity.hasGravity)
                {
                    bulletEntity.view.gameObject
                        .GetComponent<Rigidbody2D>()
                        .constraints = RigidbodyConstraints2D.FreezeAll;
                }
            });
        });
    }
}
