/// <summary>
/// Fixes each Audio component's index; both arrays are read by these indices, so their order must
/// match the constants.
/// </summary>
public static class AudioComponentsLookup {

    public const int Music = 0;
    public const int Sound = 1;
    public const int View = 2;

    /// <summary>
    /// Must equal the array lengths; it sizes each entity's component slots.
    /// </summary>
    public const int TotalComponents = 3;

    public static readonly string[] componentNames = {
        "Music",
        "Sound",
        "View"
    };

    public static readonly System.Type[] componentTypes = {
        typeof(MusicComponent),
        typeof(SoundComponent),
        typeof(ViewComponent)
    };
}
