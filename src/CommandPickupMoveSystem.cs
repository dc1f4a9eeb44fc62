using System.Linq;
using Entitas;
using UnityEngine;

/// <summary>
/// Drifts pickups in the -x direction at the enemies' speed, unless they are paralysed.
/// </summary>
public sealed class CommandPickupMoveSystem : IExecuteSystem
{
	readonly IGroup<GameEntity> _entities;
	readonly TimeContext _timeCtx;

	public CommandPickupMoveSystem(Contexts ctx)
	{
		_entities = ctx.game.GetGroup(GameMatcher.Pickup);
		_timeCtx = ctx.time;
	}

	public void Execute()
	{
		if (_timeCtx.hasEnemySpeed)
		{
			_entities
				.GetEntities()
				.ToList()
				.FindAll(entity => !entity.isParalyzeMovement)
				.ForEach(entity => entity.ReplaceMove(new Vector2(-_timeCtx.enemySpeed.Speed, 0), WorldSpaceType.Local));
		}
	}
}
