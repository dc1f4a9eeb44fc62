/*
 * Counts Execute calls and, once the count reaches the time context's enemy spawn delay, creates a
 * SpawnEnemy request just past the right screen edge. Spawning runs only in the Game state, or
 * when no state exists yet.
 */
using Entitas;
using UnityEngine;

/// <summary>
/// Generate enemies out of screen at the right side
/// </summary>
public sealed class EnemyGeneratorSystem : IExecuteSystem
{
	readonly SpawnContext _ctx;
	readonly StateContext _stateCtx;
	readonly TimeContext _timeCtx;

	float _spawnTimer;
	float _lastSpawnPositionY;

	public EnemyGeneratorSystem(Contexts ctx)
	{
		_ctx = ctx.spawn;
		_stateCtx = ctx.state;
		_timeCtx = ctx.time;
	}

	public void Execute()
	{
		if (_stateCtx.hasState && _stateCtx.state.GameState != StateComponent.State.Game) return;

		_spawnTimer++;
		if (_spawnTimer >= _timeCtx.enemySpawnDelay.Delay)
		{
			var addY = 0.1f;

			// y is drawn from the middle 80% of the screen height, and x lies at 120% of the
			// screen width, off screen to the right.
			var spawnPositionYScreen = Random.Range(0 + Screen.height * addY, Screen.height - Screen.height * addY);
			var spawnWorldPosition = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width + Screen.width * 0.2f, spawnPositionYScreen));
			var spawnPositionY = spawnWorldPosition.y;

			float minDistance = 3;
			// Example: last y 1 and new y 2.5 fall within 3 of each other, and since 2.5 is not
			// negative it becomes 1 − 3 = −2.
			if (spawnPositionY < _lastSpawnPositionY + minDistance && spawnPositionY > _lastSpawnPositionY - minDistance)
			{
				if (spawnPositionY < 0)
				{
					spawnPositionY = _lastSpawnPositionY + minDistance;
				}
				else
				{
					spawnPositionY = _lastSpawnPositionY - minDistance;
				}
			}

			_lastSpawnPositionY = spawnPositionY;

			Vector2 spawnPosition = new Vector2(spawnWorldPosition.x, spawnPositionY);

			_ctx.CreateEntity().AddSpawnEnemy(spawnPosition);
			_spawnTimer = 0;
		}
	}

}
