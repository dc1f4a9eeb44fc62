/// <summary>
/// Marks components as belonging to the Entitas context named "Collision".
/// </summary>
public sealed class CollisionAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {

    public CollisionAttribute() : base("Collision") {}
}
