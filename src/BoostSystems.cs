/// <summary>
/// Runs the boost systems in the order added, grouped by boost kind: apply a requested boost, count
/// its duration down, create requests from debug keys, and for bullet and lightning, then a system
/// acting on that boost.
/// </summary>
public sealed class BoostSystems : Feature
{
    public BoostSystems(Contexts ctx)
    {
        Add(new ApplyShieldBoostOnTriggerSystem(ctx));
        Add(new ReduceShieldBoostTimeDurationSystem(ctx));
        Add(new ShieldBoostDebugTriggerSystem(ctx));
        
        Add(new ApplyBulletBoostOnTriggerSystem(ctx));
        Add(new ReduceBulletBoostTimeDurationSystem(ctx));
        Add(new BulletBoostDebugTriggerSystem(ctx));
        Add(new ShootBurstOnBoostTrigger(ctx));
        
        Add(new ApplyLightningBoostOnTriggerSystem(ctx));
        Add(new ReduceLightningBoostTimeDurationSystem(ctx));
        Add(new LightningBoostDebugTriggerSystem(ctx));
        Add(new DealLightningDamageSystem(ctx));
    }
}
