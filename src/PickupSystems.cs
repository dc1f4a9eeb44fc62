using Entitas;

public sealed class PickupSystems : Feature
{
	public PickupSystems(Contexts ctx)
	{
		// The generator's request is turned into a pickup by the spawn system in the same pass.
		Add(new PickupGeneratorSystem(ctx));
		Add(new SpawnPickupSystem(ctx));
		Add(new CommandPickupMoveSystem(ctx));
	}
}
