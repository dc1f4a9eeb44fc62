/*
 * Attribute tagging components for the Time context during Entitas code generation.
 */
using Entitas.CodeGeneration.Attributes;

public sealed class TimeAttribute : ContextAttribute {

    public TimeAttribute() : base("Time") { }
}
