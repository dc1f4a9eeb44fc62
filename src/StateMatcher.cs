/*
 * Builds on first read, then caches, one AllOf matcher per state component, keyed by its
 * StateComponentsLookup index. Each cached matcher gets componentNames so it can show names
 * instead of bare indices. The AllOf and AnyOf helpers at the end build a new matcher on every
 * call and cache nothing.
 */
using Entitas;

public sealed class StateMatcher {

    /// <summary>
    /// Each field stays null until its property is first read; after that, all callers share the
    /// same instance.
    /// </summary>
    static IMatcher<StateEntity> _matcherCowTestState;
    static IMatcher<StateEntity> _matcherJeffTestState;
    static IMatcher<StateEntity> _matcherMinionTestState;
    static IMatcher<StateEntity> _matcherPlayerCollidedWithSatellite;
    static IMatcher<StateEntity> _matcherPlayerDeathCooldownActive;
    static IMatcher<StateEntity> _matcherSatelliteTestState;
    static IMatcher<StateEntity> _matcherState;
    static IMatcher<StateEntity> _matcherTutorialState;

    public static IMatcher<StateEntity> CowTestState { get {
        if (_matcherCowTestState == null) {
            // Cast to the concrete Matcher so that componentNames can be set on it.
            var matcher = (Matcher<StateEntity>)Matcher<StateEntity>.AllOf(StateComponentsLookup.CowTestState);
            matcher.componentNames = StateComponentsLookup.componentNames;
            _matcherCowTestState = matcher;
        }

        return _matcherCowTestState;
    } }

    public static IMatcher<StateEntity> JeffTestState { get {
        if (_matcherJeffTestState == null) {
            var matcher = (Matcher<StateEntity>)Matcher<StateEntity>.AllOf(StateComponentsLookup.JeffTestState);
            matcher.componentNames = StateComponentsLookup.componentNames;
            _matcherJeffTestState = matcher;
        }

        return _matcherJeffTestState;
    } }

    public static IMatcher<StateEntity> MinionTestState { get {
        if (_matcherMinionTestState == null) {
            var matcher = (Matcher<StateEntity>)Matcher<StateEntity>.AllOf(StateComponentsLookup.MinionTestState);
            matcher.componentNames = StateComponentsLookup.componentNames;
            _matcherMinionTestState = matcher;
        }

        return _matcherMinionTestState;
    } }

    public static IMatcher<StateEntity> PlayerCollidedWithSatellite { get {
        if (_matcherPlayerCollidedWithSatellite == null) {
            var matcher = (Matcher<StateEntity>)Matcher<StateEntity>.AllOf(StateComponentsLookup.PlayerCollidedWithSatellite);
            matcher.componentNames = StateComponentsLookup.componentNames;
            _matcherPlayerCollidedWithSatellite = matcher;
        }

        return _matcherPlayerCollidedWithSatellite;
    } }

    public static IMatcher<StateEntity> PlayerDeathCooldownActive { get {
        if (_matcherPlayerDeathCooldownActive == null) {
            var matcher = (Matcher<StateEntity>)Matcher<StateEntity>.AllOf(StateComponentsLookup.PlayerDeathCooldownActive);
            matcher.componentNames = StateComponentsLookup.componentNames;
            _matcherPlayerDeathCooldownActive = matcher;
        }

        return _matcherPlayerDeathCooldownActive;
    } }

    public static IMatcher<StateEntity> SatelliteTestState { get {
        if (_matcherSatelliteTestState == null) {
            var matcher = (Matcher<StateEntity>)Matcher<StateEntity>.AllOf(StateComponentsLookup.SatelliteTestState);
            matcher.componentNames = StateComponentsLookup.componentNames;
            _matcherSatelliteTestState = matcher;
        }

        return _matcherSatelliteTestState;
    } }

    /// <summary>
    /// The matcher behind StateContext.stateEntity and the collector in
    /// RemoveAllEntitiesOnGameOverSystem.
    /// </summary>
    public static IMatcher<StateEntity> State { get {
        if (_matcherState == null) {
            var matcher = (Matcher<StateEntity>)Matcher<StateEntity>.AllOf(StateComponentsLookup.State);
            matcher.componentNames = StateComponentsLookup.componentNames;
            _matcherState = matcher;
        }

        return _matcherState;
    } }

    public static IMatcher<StateEntity> TutorialState { get {
        if (_matcherTutorialState == null) {
            var matcher = (Matcher<StateEntity>)Matcher<StateEntity>.AllOf(StateComponentsLookup.TutorialState);
            matcher.componentNames = StateComponentsLookup.componentNames;
            _matcherTutorialState = matcher;
        }

        return _matcherTutorialState;
    } }

    /// <summary>
    /// Pass-throughs to Matcher&lt;StateEntity&gt;; unlike the properties above, these do not set
    /// componentNames.
    /// </summary>
    public static IAllOfMatcher<StateEntity> AllOf(params int[] indices) {
        return Matcher<StateEntity>.AllOf(indices);
    }

    public static IAllOfMatcher<StateEntity> AllOf(params IMatcher<StateEntity>[] matchers) {
        return Matcher<StateEntity>.AllOf(matchers);
    }

    public static IAnyOfMatcher<StateEntity> AnyOf(params int[] indices) {
        return Matcher<StateEntity>.AnyOf(indices);
    }

    public static IAnyOfMatcher<StateEntity> AnyOf(params IMatcher<StateEntity>[] matchers) {
        return Matcher<StateEntity>.AnyOf(matchers);
    }
}
