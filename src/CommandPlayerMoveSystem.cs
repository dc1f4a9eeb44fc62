/*
 * Turns each pressed key-down input into a jump for every player entity. Execute runs when KeyDown
 * changes in the input context, and Filter keeps only entities whose value is true, so releases
 * are ignored. Each player with a position and no active death cooldown gets a Move from
 * GetMoveDirection. It also plays the jet and jump animations when those components are present
 * and queues a sound entity in the audio context.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>
/// When an input happens with keyDown, move the player, animate the jet and play jump sound
/// </summary>
public class CommandPlayerMoveSystem : ReactiveSystem<InputEntity>
{
	readonly GameContext _ctx;
	readonly StateContext _stateCtx;
	readonly AudioContext _audioCtx;

	readonly IGroup<GameEntity> _players;

	public CommandPlayerMoveSystem(Contexts ctx) : base(ctx.input)
	{
		_ctx = ctx.game;
		_stateCtx = ctx.state;
		_audioCtx = ctx.audio;
		_players = _ctx.GetGroup(GameMatcher.Player);
	}

	protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
	{
		return context.CreateCollector(InputMatcher.KeyDown);
	}

	protected override bool Filter(InputEntity entity)
	{
		return entity.hasKeyDown && entity.keyDown.value;
	}

	protected override void Execute(List<InputEntity> entities)
	{
		foreach (var entity in entities)
		{
			var players = _players.GetEntities();
			// With no players, return leaves all of Execute, so any remaining inputs in this batch
			// are dropped too.
			if (_players.count <= 0)
			{
				return;
			}

			foreach (var player in players)
			{
				if (player.hasPosition && !_stateCtx.isPlayerDeathCooldownActive)
				{
					player.ReplaceMove(GetMoveDirection(entity), WorldSpaceType.Local);

					var jetAnimation = player.view.gameObject.GetComponent<PlayerJetFire>();
					if (jetAnimation != null)
					{
						jetAnimation.AnimateFire();
					}
					
					var playerAnimation = player.view.gameObject.GetComponent<PlayerJumpAnimation>();
					if (playerAnimation != null)
					{
						playerAnimation.AnimateJump();
					}

					_audioCtx.CreateEntity().AddSound("retro-jump", true, 0.3f, 1f);
				}
			}
		}
	}

	private Vector2 GetMoveDirection(InputEntity entity)
	{
		// Only the navigation-up entity yields a jump; any other key-down input maps to a zero
		// vector.
		if (entity.isNavigationUp) return JumpVector();

		return new Vector2(0, 0);
	}

	public static Vector2 JumpVector()
	{
		return new Vector2(0, 0.95f);
	}
}
