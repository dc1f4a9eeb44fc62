using System.Linq;
using Entitas;
using UnityEngine;

/// <summary>
/// Command movement event for enemies, so enemies move in the -x direction
/// </summary>
public sealed class CommandEnemyMoveSystem : IExecuteSystem
{
	readonly IGroup<GameEntity> _entities;
	readonly TimeContext _timeCtx;

	public CommandEnemyMoveSystem(Contexts ctx)
	{
		_entities = ctx.game.GetGroup(GameMatcher.Enemy);
		_timeCtx = ctx.time;
	}

	public void Execute()
	{
		// With no enemy speed set, enemies keep whatever Move they already have.
		if (_timeCtx.hasEnemySpeed)
		{
			_entities
				.GetEntities()
				.ToList()
				.FindAll(entity => entity.hasEnemy)
				.FindAll(entity => !entity.isParalyzeMovement)
				.ForEach(entity =>
				{
					// Speed is negated so a positive speed drifts enemies toward the left edge,
					// where the player is.
					entity.ReplaceMove(new Vector2(-_timeCtx.enemySpeed.Speed, 0), WorldSpaceType.Local);
				});
		}
	}
}
