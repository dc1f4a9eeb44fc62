using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>
/// If all enemies are in the same layer, they would hit each other. So we want to assign them to a specific layer, and make sure they don't interact with each other
/// </summary>
public sealed class AssignEnemyLayerSystem : ReactiveSystem<GameEntity>
{
	const string LayerName = "Enemy";

	public AssignEnemyLayerSystem(Contexts ctx) : base(ctx.game) { }

	protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
	{
		return context.CreateCollector(GameMatcher.Enemy);
	}

	protected override bool Filter(GameEntity entity)
	{
		return entity.hasEnemy && entity.hasView;
	}

	protected override void Execute(List<GameEntity> entities)
	{
		entities.ForEach(entity =>
		{
			// The layer is looked up by name on every pass; if no layer named "Enemy" exists,
			// NameToLayer returns -1.
			var enemyLayer = LayerMask.NameToLayer(LayerName);
			var gameObject = entity.view.gameObject;
			gameObject.layer = enemyLayer;
			// Only direct children are reassigned, so grandchildren keep their own layer.
			foreach (Transform transform in gameObject.transform)
			{
				transform.gameObject.layer = enemyLayer;
			}	
		});
	}
}
