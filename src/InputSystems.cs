/*
 * A Feature that runs only EmitInputSystem, wired to the Unity-backed input service.
 */
using Entitas;

public sealed class InputSystems : Feature
{
	public InputSystems(Contexts ctx)
	{
		Add(new EmitInputSystem(ctx, new UnityInputService()));
	}
}
