/// <summary>
/// Gives Boosts entities typed access to three components that each name a GameEntity receiving a
/// bullet, lightning or shield boost. Add throws if the component is already present, Replace adds
/// or swaps it, and Remove takes it off. Components come from the entity's pool and are filled
/// before being attached.
/// </summary>
public sealed class BoostsEntity : Entitas.Entity {

    public ApplyBulletBoostComponent applyBulletBoost { get { return (ApplyBulletBoostComponent)GetComponent(BoostsComponentsLookup.ApplyBulletBoost); } }
    public bool hasApplyBulletBoost { get { return HasComponent(BoostsComponentsLookup.ApplyBulletBoost); } }

    /// <summary>
    /// Receiver is a GameEntity from another context; the component holds the reference only.
    /// </summary>
    public void AddApplyBulletBoost(GameEntity newReceiver) {
        var index = BoostsComponentsLookup.ApplyBulletBoost;
        // A pooled instance may carry an earlier Receiver, so the field is always set before
        // adding.
        var component = CreateComponent<ApplyBulletBoostComponent>(index);
        component.Receiver = newReceiver;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not the component is present; the previous component goes back to the pool.
    /// </summary>
    public void ReplaceApplyBulletBoost(GameEntity newReceiver) {
        var index = BoostsComponentsLookup.ApplyBulletBoost;
        var component = CreateComponent<ApplyBulletBoostComponent>(index);
        component.Receiver = newReceiver;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if the entity has no ApplyBulletBoost component.
    /// </summary>
    public void RemoveApplyBulletBoost() {
        RemoveComponent(BoostsComponentsLookup.ApplyBulletBoost);
    }

    public ApplyLightningBoostComponent applyLightningBoost { get { return (ApplyLightningBoostComponent)GetComponent(BoostsComponentsLookup.ApplyLightningBoost); } }
    public bool hasApplyLightningBoost { get { return HasComponent(BoostsComponentsLookup.ApplyLightningBoost); } }

    /// <summary>
    /// Same pattern as the bullet boost, with its own index and component type.
    /// </summary>
    public void AddApplyLightningBoost(GameEntity newReceiver) {
        var index = BoostsComponentsLookup.ApplyLightningBoost;
        var component = CreateComponent<ApplyLightningBoostComponent>(index);
        component.Receiver = newReceiver;
        AddComponent(index, component);
    }

    public void ReplaceApplyLightningBoost(GameEntity newReceiver) {
        var index = BoostsComponentsLookup.ApplyLightningBoost;
        var component = CreateComponent<ApplyLightningBoostComponent>(index);
        component.Receiver = newReceiver;
        ReplaceComponent(index, component);
    }

    public void RemoveApplyLightningBoost() {
        RemoveComponent(BoostsComponentsLookup.ApplyLightningBoost);
    }

    public ApplyShieldBoostComponent applyShieldBoost { get { return (ApplyShieldBoostComponent)GetComponent(BoostsComponentsLookup.ApplyShieldBoost); } }
    public bool hasApplyShieldBoost { get { return HasComponent(BoostsComponentsLookup.ApplyShieldBoost); } }

    /// <summary>
    /// Same pattern again, at the ApplyShieldBoost index.
    /// </summary>
    public void AddApplyShieldBoost(GameEntity newReceiver) {
        var index = BoostsComponentsLookup.ApplyShieldBoost;
        var component = CreateComponent<ApplyShieldBoostComponent>(index);
        component.Receiver = newReceiver;
        AddComponent(index, component);
    }

    public void ReplaceApplyShieldBoost(GameEntity newReceiver) {
        var index = BoostsComponentsLookup.ApplyShieldBoost;
        var component = CreateComponent<ApplyShieldBoostComponent>(index);
        component.Receiver = newReceiver;
        ReplaceComponent(index, component);
    }

    public void RemoveApplyShieldBoost() {
        RemoveComponent(BoostsComponentsLookup.ApplyShieldBoost);
    }
}
