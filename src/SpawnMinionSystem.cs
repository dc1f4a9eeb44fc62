/*
 * Creates normal enemies from SpawnMinion requests, choosing a random enemy config and a random
 * sprite from it. Initialize must run first: it loads the theme's Normal enemies into _enemies and
 * throws if there are none, since GetEnemy indexes that list. Both pickers shift away from the
 * previously chosen index so the same pick does not come twice in a row.
 */
using System;
using System.Collections.Generic;
using Entitas;
using Theme;
using Theme.Config;
using UnityEngine;

/// <summary>
/// Spawn base enemies
/// </summary>
public class SpawnMinionSystem : ReactiveSystem<SpawnEntity>, IInitializeSystem
{
	readonly GameContext _ctx;

	/// <summary>
	/// Both start at 0, so index 0 cannot be picked on the first draw when more than one choice
	/// exists.
	/// </summary>
	private int _lastEnemyIndex;
	private int _lastSpriteIndex;
	private readonly List<Enemy> _enemies = new List<Enemy>();

	public SpawnMinionSystem(Contexts ctx) : base(ctx.spawn)
	{
		_ctx = ctx.game;
	}

	public void Initialize()
	{
		var possibleEnemies = ThemeController.Instance.CurrentTheme.GetEnemiesForEnemyType(EnemyComponent.EnemyType.Normal);
		if (possibleEnemies.Count == 0) throw new Exception("Enemy minion not found!");
		_enemies.AddRange(possibleEnemies);
	}
	
	protected override ICollector<SpawnEntity> GetTrigger(IContext<SpawnEntity> context)
	{
		return context.CreateCollector(SpawnMatcher.SpawnMinion);
	}

	protected override bool Filter(SpawnEntity entity)
	{
		return entity.hasSpawnMinion;
	}

	protected override void Execute(List<SpawnEntity> entities)
	{
		entities.ForEach(entity =>
		{
			var enemy = GetEnemy();
			var sprite = GetSprite(enemy);
			
			var enemyEntity = _ctx.CreateEntity();
			enemyEntity.AddSpawnEntityId(entity.creationIndex);
			enemyEntity.AddSpawnPosition(entity.spawnMinion.SpawnPosition);
			enemyEntity.AddElevation(-1);
			enemyEntity.AddHealth(100f);
			enemyEntity.AddSprite(sprite.Filename);
			// The final scale is the config scale times the sprite scale; for example, 2 × 0.5
			// gives 1.
			enemyEntity.AddScale(enemy.Scale.x * sprite.ScaleX, enemy.Scale.y * sprite.ScaleY, 1);
			enemyEntity.AddCollision(enemy.CollisionOffset, enemy.CollisionSize, CollisionComponent.Type.CIRCLE);
			enemyEntity.AddGravity(0);
			enemyEntity.AddEnemy(EnemyComponent.EnemyType.Normal, enemy);
			entity.Destroy();
		});
	}

	private Enemy GetEnemy()
	{
		// Example with 3 enemies and last index 2: a draw of 2 wraps to 0. With last index 1, a
		// draw of 1 moves to 2. With a single enemy, the result is always 0.
		var randomIndex = UnityEngine.Random.Range(0, _enemies.Count);
		if (randomIndex == _lastEnemyIndex)
		{
			if (randomIndex >= _enemies.Count - 1)
			{
				randomIndex = 0;
			}
			else
			{
				randomIndex++;
			}
		}
		_lastEnemyIndex = randomIndex;
		return _enemies[randomIndex];
	}
	
	private EnemySprite GetSprite(Enemy enemy)
	{
		var randomIndex = UnityEngine.Random.Range(0, enemy.Sprites.Count);
		// _lastSpriteIndex is shared across all enemy configs, so the check compares against the
		// sprite index of whichever enemy was picked before.
		if (randomIndex == _lastSpriteIndex)
		{
			if (randomIndex >= enemy.Sprites.Count - 1)
			{
				randomIndex = 0;
			}
			else
			{
				randomIndex++;
			}
		}
		_lastSpriteIndex = randomIndex;
		return enemy.Sprites[randomIndex];
	}
}
