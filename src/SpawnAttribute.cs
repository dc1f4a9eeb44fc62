/// <summary>
/// Marks components for Entitas code generation as members of the "Spawn" context.
/// </summary>
public sealed class SpawnAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {

    public SpawnAttribute() : base("Spawn") {}
}
