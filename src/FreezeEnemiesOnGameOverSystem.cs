/*
 * When the state entity's State changes to GameOver, freezes all position and rotation constraints
 * on the Rigidbody2D of each enemy that has both a view and gravity. The trigger comes from the
 * state context, not the game context.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine;

/// <summary>
/// Disable all enemies gravities when the game is over.
/// </summary>
public class FreezeEnemiesOnGameOverSystem : ReactiveSystem<StateEntity>
{
	readonly IGroup<GameEntity> _enemies;

	public FreezeEnemiesOnGameOverSystem(Contexts ctx) : base(ctx.state)
	{
		_enemies = ctx.game.GetGroup(GameMatcher.Enemy);
	}

	protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
	{
		return context.CreateCollector(StateMatcher.State);
	}

	protected override bool Filter(StateEntity entity)
	{
		return entity.hasState && entity.state.GameState == StateComponent.State.GameOver;
	}

	protected override void Execute(List<StateEntity> entities)
	{
		entities.ForEach(entity =>
		{
			// The enemy loop runs once per collected state entity; a repeat sets the same
			// constraints again.
			_enemies.GetEntities().ToList().ForEach(enemyEntity =>
			{
				if (enemyEntity.hasView && enemyEntity.hasGravity)
				{
					enemyEntity.view.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
				}	
			});
		});
	}
}
