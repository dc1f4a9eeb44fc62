/*
 * Turns each SpawnJeff request into a MegaAlien enemy in the game context, with its config taken
 * from the current theme; a missing config throws. Unlike the cow and minion spawners, it clamps
 * the requested height toward the middle of the screen and picks a random uniform scale.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Theme;
using Theme.Config;
using UnityEngine;

public class SpawnJeffSystem : ReactiveSystem<SpawnEntity>
{
	readonly GameContext _ctx;

	public SpawnJeffSystem(Contexts ctx) : base(ctx.spawn)
	{
		_ctx = ctx.game;
	}

	protected override ICollector<SpawnEntity> GetTrigger(IContext<SpawnEntity> context)
	{
		return context.CreateCollector(SpawnMatcher.SpawnJeff);
	}

	protected override bool Filter(SpawnEntity entity)
	{
		return entity.hasSpawnJeff;
	}

	protected override void Execute(List<SpawnEntity> entities)
	{
		var sizeOfScreen = 0.4f; //size of the sreen in percent, which should be used to spawn the enemy
		entities.ForEach(entity =>
		{
			var enemy = ThemeController.Instance.CurrentTheme.GetEnemyForEnemyType(EnemyComponent.EnemyType.MegaAlien) ?? throw new Exception("Enemy Jeff not found!");
				
			Vector2 spawnPosition = entity.spawnJeff.SpawnPosition;

			// The bounds sit 40% from the top and 40% from the bottom, leaving a middle 20% band.
			// On a 1000-pixel-high screen these are screen y 600 and 400, converted to world y for
			// the clamp.
			var topLeftScreenPoint = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height - (Screen.height * sizeOfScreen)));
			var bottomLeftScreenPoint = Camera.main.ScreenToWorldPoint(new Vector3(0, 0 + (Screen.height * sizeOfScreen)));

			float clampedY = Mathf.Clamp(spawnPosition.y, bottomLeftScreenPoint.y, topLeftScreenPoint.y);

			var enemyEntity = _ctx.CreateEntity();
			enemyEntity.AddSpawnEntityId(entity.creationIndex);
			enemyEntity.AddSpawnPosition(new Vector2(spawnPosition.x, clampedY));
			enemyEntity.AddElevation(-2);
			enemyEntity.AddHealth(15f);
			enemyEntity.AddSprite(enemy.Sprites.First().Filename);

			//get random scale, because jeff is huge
			var jeffBaseScale = UnityEngine.Random.Range((int) enemy.Scale.x, (int) enemy.Scale.y) / 10f;
			enemyEntity.AddScale(jeffBaseScale, jeffBaseScale, 1);
			
			enemyEntity.AddGravity(0);
			enemyEntity.AddEnemy(EnemyComponent.EnemyType.MegaAlien, enemy);
			enemyEntity.AddCollision(enemy.CollisionOffset, enemy.CollisionSize, CollisionComponent.Type.CIRCLE);
			entity.Destroy();
		});
	}
}
