/*
 * Creates a bullet-boost request aimed at the player for each pressed-key input entity flagged
 * TriggerBulletBoost; ApplyBulletBoostOnTriggerSystem later turns the request into the boost.
 */
using System.Collections.Generic;
using Entitas;

public sealed class BulletBoostDebugTriggerSystem : ReactiveSystem<InputEntity>
{
    private readonly BoostsContext _boostsCtx;
    private readonly GameContext _gameCtx;

    public BulletBoostDebugTriggerSystem(Contexts ctx) : base(ctx.input)
    {
        _boostsCtx = ctx.boosts;
        _gameCtx = ctx.game;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.KeyDown);
    }

    protected override bool Filter(InputEntity entity)
    {
        // Only presses count: a KeyDown whose value is false is dropped.
        return entity.hasKeyDown && entity.keyDown.value;
    }

    protected override void Execute(List<InputEntity> entities)
    {
        entities.ForEach(entity =>
        {
            if (!entity.isTriggerBulletBoost)
            {
                return;
            }

            // There is no time check here, unlike the shield and lightning triggers; the apply
            // system checks time before using the request.
            _boostsCtx.CreateEntity().AddApplyBulletBoost(_gameCtx.playerEntity);
        });
    }
}
