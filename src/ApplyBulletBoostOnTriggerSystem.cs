/*
 * Turns each request entity in the boosts context that carries ApplyBulletBoost into a bullet
 * boost on the request's receiver, then destroys the request. No boost is applied while the time
 * context holds no time.
 */
using System.Collections.Generic;
using Entitas;

public sealed class ApplyBulletBoostOnTriggerSystem : ReactiveSystem<BoostsEntity>
{
    private readonly TimeContext _timeCtx;

    public ApplyBulletBoostOnTriggerSystem(Contexts ctx) : base(ctx.boosts)
    {
        _timeCtx = ctx.time;
    }

    protected override ICollector<BoostsEntity> GetTrigger(IContext<BoostsEntity> context)
    {
        return context.CreateCollector(BoostsMatcher.ApplyBulletBoost);
    }

    protected override bool Filter(BoostsEntity entity)
    {
        return entity.hasApplyBulletBoost;
    }

    protected override void Execute(List<BoostsEntity> entities)
    {
        if (!_timeCtx.hasTime)
        {
            return;
        }

        entities.ForEach(entity =>
        {
            var receiver = entity.applyBulletBoost.Receiver;

            // Replace overwrites any running boost, so a repeat request restarts the count at 30
            // rather than adding to it.
            receiver.ReplaceBulletBoost(30, _timeCtx.time.CurrentTime);
            entity.Destroy();
        });
    }
}
