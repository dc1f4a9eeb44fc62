/// <summary>
/// Marks components for Entitas code generation as members of the "Input" context.
/// </summary>
public sealed class InputAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {

    public InputAttribute() : base("Input") {}
}
