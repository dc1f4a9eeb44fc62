/*
 * Supplies typed matchers for Boosts entities. Each single-component matcher is built on first
 * access and cached in a static field. The component names are attached so the matcher prints
 * readable names. The AllOf and AnyOf helpers only forward to Matcher<BoostsEntity> and build a
 * new matcher on each call.
 */
using Entitas;

public sealed class BoostsMatcher {

    static IMatcher<BoostsEntity> _matcherApplyBulletBoost;
    static IMatcher<BoostsEntity> _matcherApplyLightningBoost;
    static IMatcher<BoostsEntity> _matcherApplyShieldBoost;

    /// <summary>
    /// Built once and reused on later accesses; matches any entity carrying ApplyBulletBoost,
    /// whatever else it has.
    /// </summary>
    public static IMatcher<BoostsEntity> ApplyBulletBoost { get {
        if (_matcherApplyBulletBoost == null) {
            var matcher = (Matcher<BoostsEntity>)Matcher<BoostsEntity>.AllOf(BoostsComponentsLookup.ApplyBulletBoost);
            matcher.componentNames = BoostsComponentsLookup.componentNames;
            _matcherApplyBulletBoost = matcher;
        }

        return _matcherApplyBulletBoost;
    } }

    public static IMatcher<BoostsEntity> ApplyLightningBoost { get {
        if (_matcherApplyLightningBoost == null) {
            var matcher = (Matcher<BoostsEntity>)Matcher<BoostsEntity>.AllOf(BoostsComponentsLookup.ApplyLightningBoost);
            matcher.componentNames = BoostsComponentsLookup.componentNames;
            _matcherApplyLightningBoost = matcher;
        }

        return _matcherApplyLightningBoost;
    } }

    public static IMatcher<BoostsEntity> ApplyShieldBoost { get {
        if (_matcherApplyShieldBoost == null) {
            var matcher = (Matcher<BoostsEntity>)Matcher<BoostsEntity>.AllOf(BoostsComponentsLookup.ApplyShieldBoost);
            matcher.componentNames = BoostsComponentsLookup.componentNames;
            _matcherApplyShieldBoost = matcher;
        }

        return _matcherApplyShieldBoost;
    } }

    /// <summary>
    /// Combines indices or matchers so that an entity must have every listed component.
    /// </summary>
    public static IAllOfMatcher<BoostsEntity> AllOf(params int[] indices) {
        return Matcher<BoostsEntity>.AllOf(indices);
    }

    public static IAllOfMatcher<BoostsEntity> AllOf(params IMatcher<BoostsEntity>[] matchers) {
        return Matcher<BoostsEntity>.AllOf(matchers);
    }

    /// <summary>
    /// An entity matches when it has at least one listed component.
    /// </summary>
    public static IAnyOfMatcher<BoostsEntity> AnyOf(params int[] indices) {
        return Matcher<BoostsEntity>.AnyOf(indices);
    }

    public static IAnyOfMatcher<BoostsEntity> AnyOf(params IMatcher<BoostsEntity>[] matchers) {
        return Matcher<BoostsEntity>.AnyOf(matchers);
    }
}
