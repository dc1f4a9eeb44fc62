using Entitas;
using UnityEngine;

/// <summary>
/// Counts whole seconds of the match, only in the Game state, next to the current time and the
/// time since the game opened.
/// </summary>
public sealed class UpdateTimeSystem : IInitializeSystem, IExecuteSystem
{
	readonly TimeContext _timeCtx;
	readonly StateContext _stateCtx;

	float _secondTimer;

	public UpdateTimeSystem(Contexts ctx)
	{
		_timeCtx = ctx.time;
		_stateCtx = ctx.state;
	}

	public void Initialize()
	{
		_timeCtx.ReplaceTime(0, Time.time, Time.realtimeSinceStartup);
	}

	public void Execute()
	{
		var timeSinceMatchStarted = _timeCtx.time.TimeSinceMatchStarted;
		if (_stateCtx.state.GameState == StateComponent.State.Game)
		{
			_secondTimer += Time.deltaTime;
			if (_secondTimer >= 1f)
			{
				_secondTimer -= 1f;
				timeSinceMatchStarted++;
			}
		}

		_timeCtx.ReplaceTime(timeSinceMatchStarted, Time.time, Time.realtimeSinceStartup);
	}
}
