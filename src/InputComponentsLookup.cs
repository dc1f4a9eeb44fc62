/// <summary>
/// Maps each Input-context component to a fixed slot. Each constant is an index into both
/// componentNames and componentTypes, so the constant, name and type at one position must agree:
/// for example, Shoot = 3 pairs with "Shoot" and ShootComponent. TotalComponents, 7, is the slot
/// count InputContext passes to Entitas.
/// </summary>
public static class InputComponentsLookup {

    public const int KeyDown = 0;
    public const int Mouse = 1;
    public const int NavigationUp = 2;
    public const int Shoot = 3;
    public const int TriggerBulletBoost = 4;
    public const int TriggerShieldBoost = 5;
    public const int TriggerSpeedBoost = 6;

    public const int TotalComponents = 7;

    public static readonly string[] componentNames = {
        "KeyDown",
        "Mouse",
        "NavigationUp",
        "Shoot",
        "TriggerBulletBoost",
        "TriggerShieldBoost",
        "TriggerSpeedBoost"
    };

    public static readonly System.Type[] componentTypes = {
        typeof(KeyDownComponent),
        typeof(MouseComponent),
        typeof(NavigationUpComponent),
        typeof(ShootComponent),
        typeof(TriggerBulletBoostComponent),
        typeof(TriggerShieldBoostComponent),
        typeof(TriggerSpeedBoostComponent)
    };
}
