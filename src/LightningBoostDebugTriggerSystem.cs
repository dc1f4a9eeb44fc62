/*
 * Creates a lightning-boost request aimed at the player for each pressed-key input entity flagged
 * TriggerSpeedBoost; ApplyLightningBoostOnTriggerSystem then applies it.
 */
using System.Collections.Generic;
using Entitas;

public sealed class LightningBoostDebugTriggerSystem : ReactiveSystem<InputEntity>
{
    private readonly GameContext _gameCtx;
    private readonly BoostsContext _boostsCtx;
    private readonly TimeContext _timeCtx;

    public LightningBoostDebugTriggerSystem(Contexts ctx) : base(ctx.input)
    {
        _gameCtx = ctx.game;
        _boostsCtx = ctx.boosts;
        _timeCtx = ctx.time;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.KeyDown);
    }

    protected override bool Filter(InputEntity entity)
    {
        // Only KeyDown components with a true value are collected.
        return entity.hasKeyDown && entity.keyDown.value;
    }

    protected override void Execute(List<InputEntity> entities)
    {
        entities.ForEach(entity =>
        {
            // Presses are ignored until the time context holds a time, so no request is made that
            // the apply system would skip.
            if (!entity.isTriggerSpeedBoost || !_timeCtx.hasTime)
            {
                return;
            }

            var boostEntity = _boostsCtx.CreateEntity();

            boostEntity.AddApplyLightningBoost(_gameCtx.playerEntity);
        });
    }
}
