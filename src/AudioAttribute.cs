/// <summary>
/// Marks components as belonging to the Entitas context named "Audio".
/// </summary>
public sealed class AudioAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {

    public AudioAttribute() : base("Audio") {}
}
