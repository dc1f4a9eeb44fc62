using Entitas;
using UnityEngine;

/// <summary>
/// Asks for a pickup out of screen at the right side every Constants.PickupSpawnInterval seconds
/// of the Game state.
/// </summary>
public sealed class PickupGeneratorSystem : IExecuteSystem
{
	readonly SpawnContext _ctx;
	readonly StateContext _stateCtx;

	float _spawnTimer;

	public PickupGeneratorSystem(Contexts ctx)
	{
		_ctx = ctx.spawn;
		_stateCtx = ctx.state;
	}

	public void Execute()
	{
		if (_stateCtx.state.GameState != StateComponent.State.Game) return;

		_spawnTimer += Time.deltaTime;
		if (_spawnTimer >= Constants.PickupSpawnInterval)
		{
			var spawnPositionYScreen = Random.Range(Screen.height * 0.1f, Screen.height * 0.9f);
			Vector2 spawnPosition = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 1.2f, spawnPositionYScreen));
			_ctx.CreateEntity().AddSpawnPickup(spawnPosition);
			_spawnTimer = 0;
		}
	}
}
