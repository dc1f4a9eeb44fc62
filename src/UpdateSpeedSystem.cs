using Entitas;

/// <summary>
/// Starts enemy speed, spawn delay and background speed from Constants; during the match each
/// frame changes the enemy speed and spawn delay by their percentages.
/// </summary>
public sealed class UpdateSpeedSystem : IInitializeSystem, IExecuteSystem
{
	readonly TimeContext _timeCtx;
	readonly StateContext _stateCtx;

	public UpdateSpeedSystem(Contexts ctx)
	{
		_timeCtx = ctx.time;
		_stateCtx = ctx.state;
	}

	public void Initialize()
	{
		_timeCtx.ReplaceEnemySpeed(Constants.EnemySpeed);
		_timeCtx.ReplaceEnemySpawnDelay(Constants.EnemySpawnSpeed);
		_timeCtx.ReplaceBackgroundSpeed(Constants.BackgroundSpeed);
	}

	public void Execute()
	{
		if (_stateCtx.state.GameState != StateComponent.State.Game) return;

		var speed = _timeCtx.enemySpeed.Speed;
		_timeCtx.ReplaceEnemySpeed(speed + speed * Constants.SpeedIncreasePercentage);
		var delay = _timeCtx.enemySpawnDelay.Delay;
		_timeCtx.ReplaceEnemySpawnDelay(delay + delay * Constants.SpawnDelayDecreasePercentage);
	}
}
