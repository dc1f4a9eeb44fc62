/*
 * Turns SpawnSatellite requests into satellite enemies using the theme's satellite config,
 * throwing if it is missing. Unlike the other spawners, it gives the enemy an animation from its
 * first sprite instead of a static sprite, and a box collider instead of a circle. It also picks a
 * random uniform scale.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Theme;
using Theme.Config;

public class SpawnSatelliteSystem : ReactiveSystem<SpawnEntity>
{
	readonly GameContext _ctx;

	public SpawnSatelliteSystem(Contexts ctx) : base(ctx.spawn)
	{
		_ctx = ctx.game;
	}

	protected override ICollector<SpawnEntity> GetTrigger(IContext<SpawnEntity> context)
	{
		return context.CreateCollector(SpawnMatcher.SpawnSatellite);
	}

	protected override bool Filter(SpawnEntity entity)
	{
		return entity.hasSpawnSatellite;
	}

	protected override void Execute(List<SpawnEntity> entities)
	{
		entities.ForEach(entity =>
		{
			var enemy = ThemeController.Instance.CurrentTheme.GetEnemyForEnemyType(EnemyComponent.EnemyType.Satellite) ?? throw new Exception("Enemy Satellite not found!");
			EnemySprite sprite = enemy.Sprites.First(); //satellite has only one animation sprite

			var enemyEntity = _ctx.CreateEntity();
			enemyEntity.AddSpawnEntityId(entity.creationIndex);
			enemyEntity.AddSpawnPosition(entity.spawnSatellite.SpawnPosition);
			enemyEntity.AddElevation(-1);
			enemyEntity.AddHealth(100);
			// The frame count for the animation comes from the sprite config.
			enemyEntity.AddAnimation(sprite.Filename, sprite.FrameCount, 0.5f);
			
			// Same tenths rule as for the MegaAlien: Scale (5, 10) yields 5 to 9, which is a scale
			// of 0.5 to 0.9.
			var satelliteBaseScale = UnityEngine.Random.Range((int) enemy.Scale.x, (int) enemy.Scale.y) / 10f;
			enemyEntity.AddScale(satelliteBaseScale, satelliteBaseScale, 1);
			
			enemyEntity.AddGravity(0);
			enemyEntity.AddEnemy(EnemyComponent.EnemyType.Satellite, enemy);
			enemyEntity.AddCollision(enemy.CollisionOffset, enemy.CollisionSize, CollisionComponent.Type.BOX);
			entity.Destroy();
		});
	}
}
