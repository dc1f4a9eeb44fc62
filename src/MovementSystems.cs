using Entitas;

/// <summary>
/// Player move commands run with the other systems; MoveSystem is left to GameController's physics
/// step.
/// </summary>
public sealed class MovementSystems : Feature
{
	public MoveSystem MoveSystem { get; private set; }

	public MovementSystems(Contexts ctx)
	{
		MoveSystem = new MoveSystem(ctx);
		Add(new CommandPlayerMoveSystem(ctx));
	}
}
