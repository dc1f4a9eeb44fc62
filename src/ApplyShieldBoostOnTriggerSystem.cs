/*
 * Converts each ApplyShieldBoost request in the boosts context into a shield boost on the
 * request's receiver, then destroys the request; the whole batch is skipped while the time context
 * has no time.
 */
using System.Collections.Generic;
using Entitas;

public sealed class ApplyShieldBoostOnTriggerSystem : ReactiveSystem<BoostsEntity>
{
    private readonly TimeContext _timeCtx;

    public ApplyShieldBoostOnTriggerSystem(Contexts ctx) : base(ctx.boosts)
    {
        _timeCtx = ctx.time;
    }

    protected override ICollector<BoostsEntity> GetTrigger(IContext<BoostsEntity> context)
    {
        return context.CreateCollector(BoostsMatcher.ApplyShieldBoost);
    }
        
    protected override bool Filter(BoostsEntity entity)
    {
        return entity.hasApplyShieldBoost;
    }

    protected override void Execute(List<BoostsEntity> entities)
    {
        if (!_timeCtx.hasTime)
        {
            return;
        }
        
        entities.ForEach(entity =>
        {
            var receiver = entity.applyShieldBoost.Receiver;
                
            // ReduceShieldBoostTimeDurationSystem counts the 20 down by one per time unit; a
            // repeat request resets it to 20 instead of extending it.
            receiver.ReplaceShieldBoost(20, _timeCtx.time.CurrentTime);
            entity.Destroy();
        });
    }
}
