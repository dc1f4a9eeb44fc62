/// <summary>
/// Collision has a single component, at index 0; the arrays must stay in step with it.
/// </summary>
public static class CollisionComponentsLookup {

    public const int CollisionEvent = 0;

    public const int TotalComponents = 1;

    public static readonly string[] componentNames = {
        "CollisionEvent"
    };

    public static readonly System.Type[] componentTypes = {
        typeof(CollisionEventComponent)
    };
}
