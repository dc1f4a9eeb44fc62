using Entitas;

public sealed class StateSystems : Feature
{
	public StateSystems(Contexts ctx)
	{
		Add(new InitializeStateSystem(ctx));
	}
}

/// <summary>
/// The game is Loading until LoadingWrapper reports GameLoadingCompleted.
/// </summary>
public sealed class InitializeStateSystem : IInitializeSystem
{
	readonly StateContext _stateCtx;

	public InitializeStateSystem(Contexts ctx)
	{
		_stateCtx = ctx.state;
	}

	public void Initialize()
	{
		_stateCtx.ReplaceState(StateComponent.State.Loading);
	}
}
