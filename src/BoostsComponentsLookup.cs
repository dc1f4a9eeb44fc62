/// <summary>
/// Fixes each Boosts component's index; both arrays are read by these indices, so each position
/// must match its constant, and TotalComponents their length.
/// </summary>
public static class BoostsComponentsLookup {

    public const int ApplyBulletBoost = 0;
    public const int ApplyLightningBoost = 1;
    public const int ApplyShieldBoost = 2;

    public const int TotalComponents = 3;

    public static readonly string[] componentNames = {
        "ApplyBulletBoost",
        "ApplyLightningBoost",
        "ApplyShieldBoost"
    };

    public static readonly System.Type[] componentTypes = {
        typeof(ApplyBulletBoostComponent),
        typeof(ApplyLightningBoostComponent),
        typeof(ApplyShieldBoostComponent)
    };
}
