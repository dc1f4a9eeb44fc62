using Entitas;
using UnityEngine;

/// <summary>
/// Applies each entity's Move once per physics step and then drops it, so commands must be
/// repeated to keep moving. Local moves along the world axes, World along the entity's own
/// rotation. An entity with gravity gets the move as its rigidbody's velocity, which gravity then
/// pulls down; other views are moved by Speed units per second per unit of move.
/// </summary>
public sealed class MoveSystem
{
	const float Speed = 6f;

	readonly IGroup<GameEntity> _entities;

	public MoveSystem(Contexts ctx)
	{
		_entities = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Move, GameMatcher.View));
	}

	public void FixedUpdate()
	{
		foreach (var entity in _entities.GetEntities())
		{
			if (entity.isParalyzeMovement) continue;

			var transform = entity.view.gameObject.transform;
			Vector3 move = entity.move.target;
			if (entity.move.SpaceType == WorldSpaceType.World)
				move = transform.rotation * move;

			if (entity.hasGravity && entity.gravity.value > 0)
				entity.view.gameObject.GetComponent<Rigidbody2D>().velocity = move * Speed;
			else
				transform.position += move * (Speed * Time.deltaTime);

			entity.RemoveMove();
		}
	}
}
