/*
 * Turns each SpawnCow request from the spawn context into a cow enemy entity in the game context,
 * then destroys the request. Sprite, scale and collision come from the current theme's cow config,
 * and a missing config throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Theme;
using Theme.Config;
using UnityEngine;

public class SpawnCowSystem : ReactiveSystem<SpawnEntity>
{
	readonly GameContext _ctx;

	public SpawnCowSystem(Contexts ctx) : base(ctx.spawn)
	{
		_ctx = ctx.game;
	}

	protected override ICollector<SpawnEntity> GetTrigger(IContext<SpawnEntity> context)
	{
		return context.CreateCollector(SpawnMatcher.SpawnCow);
	}

	protected override bool Filter(SpawnEntity entity)
	{
		return entity.hasSpawnCow;
	}

	protected override void Execute(List<SpawnEntity> entities)
	{
		entities.ForEach(entity =>
		{
			var enemy = ThemeController.Instance.CurrentTheme.GetEnemyForEnemyType(EnemyComponent.EnemyType.Cow) ?? throw new Exception("Enemy Cow not found!");

			var enemyEntity = _ctx.CreateEntity();
			// Keeps the creation index of the request, which is destroyed at the end of this step.
			enemyEntity.AddSpawnEntityId(entity.creationIndex);
			enemyEntity.AddSpawnPosition(entity.spawnCow.SpawnPosition);
			enemyEntity.AddElevation(-1);
			enemyEntity.AddHealth(100);
			// Only the first sprite is used; First throws if the config's sprite list is empty.
			enemyEntity.AddSprite(enemy.Sprites.First().Filename);
			enemyEntity.AddScale(enemy.Scale.x, enemy.Scale.y, 1);
			enemyEntity.AddCollision(enemy.CollisionOffset, enemy.CollisionSize, CollisionComponent.Type.CIRCLE);
			enemyEntity.AddGravity(0);
			enemyEntity.AddEnemy(EnemyComponent.EnemyType.Cow, enemy);
			entity.Destroy();
		});
	}
}
