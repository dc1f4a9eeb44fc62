/// <summary>
/// Gives each of the eight state components a fixed index, and that index is also its position in
/// both arrays, so componentNames[i] and componentTypes[i] describe component i; for example State
/// is 6, "State" and StateComponent. TotalComponents, 8, sizes each entity's component storage in
/// StateContext. Adding or removing a component means keeping the constants, the count and both
/// arrays in step.
/// </summary>
public static class StateComponentsLookup {

    public const int CowTestState = 0;
    public const int JeffTestState = 1;
    public const int MinionTestState = 2;
    public const int PlayerCollidedWithSatellite = 3;
    public const int PlayerDeathCooldownActive = 4;
    public const int SatelliteTestState = 5;
    public const int State = 6;
    public const int TutorialState = 7;

    public const int TotalComponents = 8;

    public static readonly string[] componentNames = {
        "CowTestState",
        "JeffTestState",
        "MinionTestState",
        "PlayerCollidedWithSatellite",
        "PlayerDeathCooldownActive",
        "SatelliteTestState",
        "State",
        "TutorialState"
    };

    public static readonly System.Type[] componentTypes = {
        typeof(CowTestStateComponent),
        typeof(JeffTestStateComponent),
        typeof(MinionTestStateComponent),
        typeof(PlayerCollidedWithSatelliteComponent),
        typeof(PlayerDeathCooldownActiveComponent),
        typeof(SatelliteTestStateComponent),
        typeof(StateComponent),
        typeof(TutorialStateComponent)
    };
}
