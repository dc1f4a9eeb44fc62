using System.Collections.Generic;
using Entitas;
using Theme;
using UnityEngine;

/// <summary>
/// Iterate over enemies spawns, determine what kind of enemy is spawned next and call the appropriate system (Cow, Jeff, Minion or Satellite)
/// </summary>
public sealed class SpawnEnemiesSystem : ReactiveSystem<SpawnEntity>
{
	readonly SpawnContext _spawnCtx;

	private int _spawnCounter;
	
	/*
	 * This methods computes what unit should be spawned next.
	 * The spawnCounter is a number, which is increased by 1, each time the enemyGenerator spawns an enemy
	 * If the modulo of this number is zero (spawnCounter % SpawnInterval == 0) a unique enemy is generated.
	 * Eg. Satellites should be readiy every 5 units (spawnCounter % 5 == 0), so every 5th enemy is a satellite.
	 * If the spawn timer is fast enough (spawns really fast) we could break this logic.
	 * Eg. We have 2 enemies, one is spawned every second enemy. If we spawn enemies really fast, all of them could be the second one type.
	 */
	public SpawnEnemiesSystem(Contexts ctx) : base(ctx.spawn)
	{
		_spawnCtx = ctx.spawn;
	}

	protected override ICollector<SpawnEntity> GetTrigger(IContext<SpawnEntity> context)
	{
		return context.CreateCollector(SpawnMatcher.SpawnEnemy);
	}

	protected override bool Filter(SpawnEntity entity)
	{
		return entity.hasSpawnEnemy;
	}

	protected override void Execute(List<SpawnEntity> entities)
	{
		entities.ForEach(entity =>
		{
			Vector2 spawnPosition = entity.spawnEnemy.SpawnPosition;
			// A type the theme lacks gives a null interval; modulo with null is null, which never
			// matches "is 0", so that type is never chosen.
			var satelliteSpawnInterval = ThemeController.Instance.CurrentTheme.GetEnemyForEnemyType(EnemyComponent.EnemyType.Satellite)?.SpawnInterval;
			var jeffSpawnInterval = ThemeController.Instance.CurrentTheme.GetEnemyForEnemyType(EnemyComponent.EnemyType.MegaAlien)?.SpawnInterval;
			var cowSpawnInterval = ThemeController.Instance.CurrentTheme.GetEnemyForEnemyType(EnemyComponent.EnemyType.Cow)?.SpawnInterval;

			// A zero interval would divide by zero, so it is replaced with int.MaxValue, which the
			// counter never reaches in practice.
			if (satelliteSpawnInterval == 0) satelliteSpawnInterval = int.MaxValue;
			if (jeffSpawnInterval == 0) jeffSpawnInterval = int.MaxValue;
			if (cowSpawnInterval == 0) cowSpawnInterval = int.MaxValue;
			
			// Counter 0 is excluded because 0 % n is 0 for every n. Checks run satellite, Jeff,
			// cow in order, so at a shared multiple the earlier type wins: with intervals 5 and
			// 10, count 10 gives a satellite and Jeff never appears.
			if (_spawnCounter != 0 && (_spawnCounter % satelliteSpawnInterval) is 0)
			{
				_spawnCtx.CreateEntity().AddSpawnSatellite(spawnPosition);
			}
			else if (_spawnCounter != 0 && (_spawnCounter % jeffSpawnInterval) is 0)
			{
				_spawnCtx.CreateEntity().AddSpawnJeff(spawnPosition);
			}
			else if (_spawnCounter != 0 && (_spawnCounter % cowSpawnInterval) is 0)
			{
				_spawnCtx.CreateEntity().AddSpawnCow(spawnPosition);
			}
			else
			{
				_spawnCtx.CreateEntity().AddSpawnMinion(spawnPosition);
			}
			entity.Destroy();
			// Incremented after the choice, so the first request always yields a minion.
			_spawnCounter++;
		});
	}
}
