/*
 * Cached Entitas matchers for the Input context. Each property builds an AllOf matcher over one
 * component index on its first read, attaches InputComponentsLookup.componentNames so the matcher
 * can report component names rather than bare indices, and returns that same object on later
 * reads. Groups and collectors built from one property therefore share a single matcher. The AllOf
 * and AnyOf helpers pass straight through to Matcher<InputEntity>, with no caching and no names.
 */
using Entitas;

public sealed class InputMatcher {

    /// <summary>
    /// Each field is null until its property is first read, then holds one matcher from then on.
    /// </summary>
    static IMatcher<InputEntity> _matcherKeyDown;
    static IMatcher<InputEntity> _matcherMouse;
    static IMatcher<InputEntity> _matcherNavigationUp;
    static IMatcher<InputEntity> _matcherShoot;
    static IMatcher<InputEntity> _matcherTriggerBulletBoost;
    static IMatcher<InputEntity> _matcherTriggerShieldBoost;
    static IMatcher<InputEntity> _matcherTriggerSpeedBoost;

    public static IMatcher<InputEntity> KeyDown { get {
        if (_matcherKeyDown == null) {
            // The cast to the concrete Matcher<InputEntity> gives access to componentNames, which
            // is set before the matcher is cached.
            var matcher = (Matcher<InputEntity>)Matcher<InputEntity>.AllOf(InputComponentsLookup.KeyDown);
            matcher.componentNames = InputComponentsLookup.componentNames;
            _matcherKeyDown = matcher;
        }

        return _matcherKeyDown;
    } }

    public static IMatcher<InputEntity> Mouse { get {
        if (_matcherMouse == null) {
            var matcher = (Matcher<InputEntity>)Matcher<InputEntity>.AllOf(InputComponentsLookup.Mouse);
            matcher.componentNames = InputComponentsLookup.componentNames;
            _matcherMouse = matcher;
        }

        return _matcherMouse;
    } }

    public static IMatcher<InputEntity> NavigationUp { get {
        if (_matcherNavigationUp == null) {
            var matcher = (Matcher<InputEntity>)Matcher<InputEntity>.AllOf(InputComponentsLookup.NavigationUp);
            matcher.componentNames = InputComponentsLookup.componentNames;
            _matcherNavigationUp = matcher;
        }

        return _matcherNavigationUp;
    } }

    public static IMatcher<InputEntity> Shoot { get {
        if (_matcherShoot == null) {
            var matcher = (Matcher<InputEntity>)Matcher<InputEntity>.AllOf(InputComponentsLookup.Shoot);
            matcher.componentNames = InputComponentsLookup.componentNames;
            _matcherShoot = matcher;
        }

        return _matcherShoot;
    } }

    public static IMatcher<InputEntity> TriggerBulletBoost { get {
        if (_matcherTriggerBulletBoost == null) {
            var matcher = (Matcher<InputEntity>)Matcher<InputEntity>.AllOf(InputComponentsLookup.TriggerBulletBoost);
            matcher.componentNames = InputComponentsLookup.componentNames;
            _matcherTriggerBulletBoost = matcher;
        }

        return _matcherTriggerBulletBoost;
    } }

    public static IMatcher<InputEntity> TriggerShieldBoost { get {
        if (_matcherTriggerShieldBoost == null) {
            var matcher = (Matcher<InputEntity>)Matcher<InputEntity>.AllOf(InputComponentsLookup.TriggerShieldBoost);
            matcher.componentNames = InputComponentsLookup.componentNames;
            _matcherTriggerShieldBoost = matcher;
        }

        return _matcherTriggerShieldBoost;
    } }

    public static IMatcher<InputEntity> TriggerSpeedBoost { get {
        if (_matcherTriggerSpeedBoost == null) {
            var matcher = (Matcher<InputEntity>)Matcher<InputEntity>.AllOf(InputComponentsLookup.TriggerSpeedBoost);
            matcher.componentNames = InputComponentsLookup.componentNames;
            _matcherTriggerSpeedBoost = matcher;
        }

        return _matcherTriggerSpeedBoost;
    } }

    /// <summary>
    /// Each call builds a new matcher, and these results are neither cached nor given
    /// componentNames.
    /// </summary>
    public static IAllOfMatcher<InputEntity> AllOf(params int[] indices) {
        return Matcher<InputEntity>.AllOf(indices);
    }

    public static IAllOfMatcher<InputEntity> AllOf(params IMatcher<InputEntity>[] matchers) {
        return Matcher<InputEntity>.AllOf(matchers);
    }

    /// <summary>
    /// The matcher accepts an entity holding at least one of the indices, whereas AllOf needs every
    /// one.
    /// </summary>
    public static IAnyOfMatcher<InputEntity> AnyOf(params int[] indices) {
        return Matcher<InputEntity>.AnyOf(indices);
    }

    public static IAnyOfMatcher<InputEntity> AnyOf(params IMatcher<InputEntity>[] matchers) {
        return Matcher<InputEntity>.AnyOf(matchers);
    }
}
