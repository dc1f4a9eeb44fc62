/*
 * Supplies typed matchers for Audio entities. Each single-component matcher is built on first
 * access and cached in a static field. The component names are attached so the matcher prints
 * readable names. The AllOf and AnyOf helpers only forward to Matcher<AudioEntity>.
 */
using Entitas;

public sealed class AudioMatcher {

    static IMatcher<AudioEntity> _matcherMusic;
    static IMatcher<AudioEntity> _matcherSound;
    static IMatcher<AudioEntity> _matcherView;

    /// <summary>
    /// Matches entities with Music; AudioContext uses it to find its single music entity.
    /// </summary>
    public static IMatcher<AudioEntity> Music { get {
        if (_matcherMusic == null) {
            var matcher = (Matcher<AudioEntity>)Matcher<AudioEntity>.AllOf(AudioComponentsLookup.Music);
            matcher.componentNames = AudioComponentsLookup.componentNames;
            _matcherMusic = matcher;
        }

        return _matcherMusic;
    } }

    /// <summary>
    /// Sound and View follow the same build-once pattern with their own lookup index.
    /// </summary>
    public static IMatcher<AudioEntity> Sound { get {
        if (_matcherSound == null) {
            var matcher = (Matcher<AudioEntity>)Matcher<AudioEntity>.AllOf(AudioComponentsLookup.Sound);
            matcher.componentNames = AudioComponentsLookup.componentNames;
            _matcherSound = matcher;
        }

        return _matcherSound;
    } }

    public static IMatcher<AudioEntity> View { get {
        if (_matcherView == null) {
            var matcher = (Matcher<AudioEntity>)Matcher<AudioEntity>.AllOf(AudioComponentsLookup.View);
            matcher.componentNames = AudioComponentsLookup.componentNames;
            _matcherView = matcher;
        }

        return _matcherView;
    } }

    /// <summary>
    /// These build a new matcher on every call; nothing is cached.
    /// </summary>
    public static IAllOfMatcher<AudioEntity> AllOf(params int[] indices) {
        return Matcher<AudioEntity>.AllOf(indices);
    }

    public static IAllOfMatcher<AudioEntity> AllOf(params IMatcher<AudioEntity>[] matchers) {
        return Matcher<AudioEntity>.AllOf(matchers);
    }

    public static IAnyOfMatcher<AudioEntity> AnyOf(params int[] indices) {
        return Matcher<AudioEntity>.AnyOf(indices);
    }

    public static IAnyOfMatcher<AudioEntity> AnyOf(params IMatcher<AudioEntity>[] matchers) {
        return Matcher<AudioEntity>.AnyOf(matchers);
    }
}
