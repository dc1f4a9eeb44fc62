/// <summary>
/// Ties components to the context named "State" through the Entitas context attribute base.
/// </summary>
public sealed class StateAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {

    public StateAttribute() : base("State") {}
}
