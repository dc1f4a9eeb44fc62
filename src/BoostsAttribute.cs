/// <summary>
/// Marks components as belonging to the Entitas context named "Boosts".
/// </summary>
public sealed class BoostsAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {

    public BoostsAttribute() : base("Boosts") {}
}
