/*
 * Creates a shield-boost request for the player in the boosts context for each pressed-key input
 * entity flagged TriggerShieldBoost; ApplyShieldBoostOnTriggerSystem then applies it.
 */
using System.Collections.Generic;
using Entitas;

public sealed class ShieldBoostDebugTriggerSystem : ReactiveSystem<InputEntity>
{
    private readonly GameContext _gameCtx;
    private readonly BoostsContext _boostsCtx;
    private readonly TimeContext _timeCtx;

    public ShieldBoostDebugTriggerSystem(Contexts ctx) : base(ctx.input)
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
        // A KeyDown with a false value is dropped, so only true ones are collected.
        return entity.hasKeyDown && entity.keyDown.value;
    }

    protected override void Execute(List<InputEntity> entities)
    {
        entities.ForEach(entity =>
        {
            // Nothing is requested until the time context holds a time, matching the check the
            // apply system makes.
            if (!entity.isTriggerShieldBoost || !_timeCtx.hasTime)
            {
                return;
            }

            var boostEntity = _boostsCtx.CreateEntity();

            boostEntity.AddApplyShieldBoost(_gameCtx.playerEntity);
        });
    }
}
