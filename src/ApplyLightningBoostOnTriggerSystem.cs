/*
 * Turns each ApplyLightningBoost request in the boosts context into a lightning boost on its
 * receiver and destroys the request; nothing is applied while the time context holds no time.
 */
using System.Collections.Generic;
using Entitas;

public sealed class ApplyLightningBoostOnTriggerSystem : ReactiveSystem<BoostsEntity>
{
    private readonly TimeContext _timeCtx;

    public ApplyLightningBoostOnTriggerSystem(Contexts ctx) : base(ctx.boosts)
    {
        _timeCtx = ctx.time;
    }

    protected override ICollector<BoostsEntity> GetTrigger(IContext<BoostsEntity> context)
    {
        return context.CreateCollector(BoostsMatcher.ApplyLightningBoost);
    }

    protected override bool Filter(BoostsEntity entity)
    {
        return entity.hasApplyLightningBoost;
    }

    protected override void Execute(List<BoostsEntity> entities)
    {
        if (!_timeCtx.hasTime)
        {
            return;
        }

        entities.ForEach(entity =>
        {
            var receiver = entity.applyLightningBoost.Receiver;

            // Starting at 2 with the current time, ReduceLightningBoostTimeDurationSystem drops it
            // to 1 one time unit later and removes it after the second unit, so the boost lasts
            // about two units.
            receiver.ReplaceLightningBoost(2, _timeCtx.time.CurrentTime);
            entity.Destroy();
        });
    }
}
