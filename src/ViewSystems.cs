/*
 * Entitas systems that copy game-entity state onto Unity GameObjects and attach view behaviours,
 * plus the Feature that runs them together. The reactive systems (position, rotation, scale,
 * sprite) act only on entities whose matching component was replaced since their last run. The
 * execute systems scan their group or the unique player every frame and add a MonoBehaviour when
 * it is missing, so the GetComponent check doubles as a run-once guard. Every system here skips
 * entities without a View.
 */
using System.Collections.Generic;
using System.Linq;
using Boosts;
using Core;
using Core.Extensions;
using Entitas;
using UnityEngine;

#region Added Systems

/// <summary>
/// Adds EnemyPreDeathAnimation to an enemy's view on the first frame the enemy is flagged as in
/// pre-death. On later frames the component is already present, so Animate runs once per
/// GameObject.
/// </summary>
public class RenderMinionPreDeathAnimationSystem : IExecuteSystem
{
	readonly IGroup<GameEntity> _entities;

	public RenderMinionPreDeathAnimationSystem(Contexts ctx)
	{
		_entities = ctx.game.GetGroup(GameMatcher.Enemy);
	}

	public void Execute()
	{
		var entities = _entities.GetEntities().ToList();
		// Requires hasView because an enemy can be flagged before its view exists; such an enemy
		// is picked up on a later frame once the view is there.
		var filteredEntities = entities.FindAll(entity => entity.hasEnemy && entity.isEnemyInPreDeath && entity.hasView);

		filteredEntities.ForEach(entity =>
		{
			if (entity.view.gameObject.GetComponent<EnemyPreDeathAnimation>() == null)
			{
				var animationScript = entity.view.gameObject.AddComponent<EnemyPreDeathAnimation>();
				animationScript.Animate();
			}
		});
	}
}

/// <summary>
/// Adds BlinkAnimation to the player's GameObject and each of its direct children. Grandchildren
/// are not visited, because GetChild walks only one level.
/// </summary>
public class RenderPlayerBlinkSystem : IExecuteSystem
{
	readonly IGroup<GameEntity> _entities;

	public RenderPlayerBlinkSystem(Contexts ctx)
	{
		_entities = ctx.game.GetGroup(GameMatcher.Player);
	}

	public void Execute()
	{
		var entities = _entities.GetEntities().ToList();

		entities.ForEach(entity =>
		{
			if (entity.isPlayer && entity.hasView)
			{
				var childCount = entity.view.gameObject.transform.childCount;
				// Children are collected before any component is added. A child attached after
				// this frame is still covered, because the check repeats on every Execute.
				var gameObjects = new List<GameObject>();

				for (var i = 0; i < childCount; i++)
				{
					var child = entity.view.gameObject.transform.GetChild(i).gameObject;
					gameObjects.Add(child);
				}

				AddBlinkAnimation(entity.view.gameObject);
				gameObjects.ForEach(AddBlinkAnimation);
			}
		});
	}

	/// <summary>
	/// Adds at most one BlinkAnimation per GameObject, so calling it every frame leaves existing
	/// ones untouched.
	/// </summary>
	void AddBlinkAnimation(GameObject gameObject)
	{
		if (gameObject.GetComponent<BlinkAnimation>() == null)
			gameObject.AddComponent<BlinkAnimation>();
	}
}

/// <summary>
/// Attaches PlayerChatBubble once to the player's view. The check runs every frame, so a view
/// created later still gets one.
/// </summary>
public class RenderPlayerChatBubbleSystem : IExecuteSystem
{
	readonly IGroup<GameEntity> _entities;

	public RenderPlayerChatBubbleSystem(Contexts ctx)
	{
		_entities = ctx.game.GetGroup(GameMatcher.Player);
	}

	public void Execute()
	{
		var entities = _entities.GetEntities().ToList();

		entities.ForEach(entity =>
		{
			if (entity.isPlayer && entity.hasView && entity.view.gameObject.GetComponent<PlayerChatBubble>() == null)
			{
				entity.view.gameObject.AddComponent<PlayerChatBubble>();
			}
		});
	}
}

public sealed class RenderPlayerJetFireSystem : IExecuteSystem
{
	readonly IGroup<GameEntity> _entities;

	public RenderPlayerJetFireSystem(Contexts ctx)
	{
		_entities = ctx.game.GetGroup(GameMatcher.Player);
	}

	public void Execute()
	{
		// Iterates the group directly instead of copying it, since the loop only adds Unity
		// components and does not change group membership.
		foreach (var entity in _entities)
		{
			if (entity.isPlayer && entity.hasView && entity.view.gameObject.GetComponent<PlayerJetFire>() == null)
			{
				entity.view.gameObject.AddComponent<PlayerJetFire>();
			}
		}
	}
}

public sealed class RenderPlayerJumpAnimationSystem : IExecuteSystem
{
	readonly IGroup<GameEntity> _entities;

	public RenderPlayerJumpAnimationSystem(Contexts ctx)
	{
		_entities = ctx.game.GetGroup(GameMatcher.Player);
	}

	public void Execute()
	{
		var entities = _entities.GetEntities().ToList();
		var filteredEntities = entities.FindAll(entity => entity.hasView && entity.isPlayer);

		filteredEntities.ForEach(entity =>
		{
			// The jump animation is added only while the current theme's Id equals
			// DefaultThemeCreator.ThemeId. Nothing here removes it, so a later theme switch leaves
			// an already-added one in place.
			if (Theme.ThemeController.Instance.CurrentTheme.Id == Theme.DefaultThemeCreator.ThemeId &&
				entity.view.gameObject.GetComponent<PlayerJumpAnimation>() == null)
			{
				entity.view.gameObject.AddComponent<PlayerJumpAnimation>();
			}
		});
	}
}

public sealed class RenderPlayerPropellerFireSystem : IExecuteSystem
{
	readonly IGroup<GameEntity> _entities;

	public RenderPlayerPropellerFireSystem(Contexts ctx)
	{
		_entities = ctx.game.GetGroup(GameMatcher.Player);
	}

	public void Execute()
	{
		foreach (var entity in _entities)
		{
			if (entity.isPlayer && entity.hasView && entity.view.gameObject.GetComponent<PlayerPropellerFire>() == null)
			{
				entity.view.gameObject.AddComponent<PlayerPropellerFire>();
			}
		}
	}
}

/// <summary>
/// Copies Position onto the view's transform for entities whose Position was replaced since the
/// last run.
/// </summary>
public class RenderPositionSystem : ReactiveSystem<GameEntity>
{
	public RenderPositionSystem(Contexts contexts) : base(contexts.game)
	{
	}

	protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
	{
		return context.CreateCollector(GameMatcher.Position);
	}

	protected override bool Filter(GameEntity entity)
	{
		// Entities failing this filter are dropped from the batch when the collector is cleared. A
		// Position set before the View exists is therefore not applied until Position is replaced
		// again.
		return entity.hasPosition && entity.hasView;
	}

	protected override void Execute(List<GameEntity> entities)
	{
		foreach (var e in entities)
		{
			// Positions flagged isChangedByUnity are not written to the transform and do not set
			// isInitialPositionApplied.
			if (e.position.isChangedByUnity)
				continue;
			Vector3 position = e.position.value;
			// Z comes from Elevation when present; otherwise the transform's current z is kept.
			// For example, position (3, 4, 0) with no Elevation and transform z of -1 moves the
			// object to (3, 4, -1).
			position.z = e.hasElevation ? e.elevation.value : e.view.gameObject.transform.position.z;
			e.view.gameObject.transform.position = position;
			// Marks that this entity's Position has reached its transform at least once.
			e.isInitialPositionApplied = true;
		}
	}
}

public class RenderRotationSystem : ReactiveSystem<GameEntity>
{
	public RenderRotationSystem(Contexts contexts) : base(contexts.game)
	{
	}

	protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
	{
		return context.CreateCollector(GameMatcher.Rotation);
	}

	protected override bool Filter(GameEntity entity)
	{
		return entity.hasRotation && entity.hasView;
	}

	protected override void Execute(List<GameEntity> entities)
	{
		foreach (var e in entities)
		{
			var quaternion = e.rotation.Value;
			// Writes the Rotation quaternion straight to the view's world rotation, not its local
			// rotation.
			e.view.gameObject.transform.rotation = quaternion;
		}
	}
}

public class RenderScaleSystem : ReactiveSystem<GameEntity>
{
	public RenderScaleSystem(Contexts ctx) : base(ctx.game)
	{
	}

	protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
	{
		return context.CreateCollector(GameMatcher.Scale);
	}

	protected override bool Filter(GameEntity entity)
	{
		return entity.hasScale && entity.hasView;
	}

	protected override void Execute(List<GameEntity> entities)
	{
		foreach (var e in entities)
		{
			var scale = e.scale;
			// Sets localScale, so the result is relative to any parent transform; x, y and z are
			// copied one to one.
			e.view.gameObject.transform.localScale = new Vector3(scale.x, scale.y, scale.z);
		}
	}
}

/// <summary>
/// Each frame, makes sure the player's view has a ShieldBoostView and shows or hides it according
/// to whether the player entity has a ShieldBoost.
/// </summary>
public class RenderShieldBoostSystem : IExecuteSystem
{
	readonly GameContext _gameCtx;

	public RenderShieldBoostSystem(Contexts ctx)
	{
		_gameCtx = ctx.game;
	}

	public void Execute()
	{
		// The playerEntity is read only after isPlayer confirms the unique player entity exists.
		if (_gameCtx.isPlayer && _gameCtx.playerEntity.hasView)
		{
			var player = _gameCtx.playerEntity.view.gameObject;
			var shieldBoostView = player.GetComponent<ShieldBoostView>();
			if (shieldBoostView == null)
				shieldBoostView = player.AddComponent<ShieldBoostView>();

			if (ShouldShowShieldBoost())
			{
				shieldBoostView.Show();
				// With a TimeDuration of 2.5, both Show and StartBlinking run; with 5, only Show
				// runs. While the condition holds, StartBlinking is called again on every frame.
				if (ShouldShieldStartBlinking())
				{
					shieldBoostView.StartBlinking();
				}
			}
			else
			{
				shieldBoostView.Hide();
			}
		}
	}

	bool ShouldShowShieldBoost()
	{
		return _gameCtx.playerEntity.hasShieldBoost;
	}

	bool ShouldShieldStartBlinking()
	{
		// The threshold is inclusive, so a duration of exactly 3 already triggers blinking.
		return _gameCtx.playerEntity.shieldBoost.TimeDuration <= 3;
	}
}

/// <summary>
/// Starts a SpriteAnimation on each animated entity's view and starts it again only after the
/// previous run reports completion through its callback.
/// </summary>
public sealed class RenderSpriteAnimationSystem : IExecuteSystem
{
	readonly StateContext _stateCtx;
	readonly IGroup<GameEntity> _entities;

	/// <summary>
	/// Keyed by EntityId and true while an Init run for that entity is in progress; this keeps Init
	/// from being called again on every frame.
	/// </summary>
	readonly Dictionary<int, bool> _isAnimationRunning = new Dictionary<int, bool>();

	public RenderSpriteAnimationSystem(Contexts ctx)
	{
		_stateCtx = ctx.state;
		_entities = ctx.game.GetGroup(GameMatcher.Animation);
	}

	public void Execute()
	{
		var entities = _entities.GetEntities();

		for (var i = 0; i < entities.Length; i++)
		{
			var e = entities[i];
			if (e.hasAnimation && e.hasView && e.hasEntityId)
			{
				var sprite = e.view.gameObject.GetComponent<SpriteRenderer>();
				// Ensures a SpriteRenderer exists before SpriteAnimation is added or initialised.
				if (sprite == null) e.view.gameObject.AddComponent<SpriteRenderer>();

				var assetComponent = e.animation;
				var spriteAnimation = e.view.gameObject.GetComponent<SpriteAnimation>();

				if (spriteAnimation == null)
					spriteAnimation = e.view.gameObject.AddComponent<SpriteAnimation>();

				// Outside the Game and Tutorial states the loop argument is 1; inside them it is
				// the asset's FrameCount. For example, FrameCount 6 during Game passes 6.
				var loop = 1;
				if (_stateCtx.state.GameState == StateComponent.State.Game ||
				    _stateCtx.state.GameState == StateComponent.State.Tutorial)
					loop = assetComponent.FrameCount;

				//Assign bool for entityId
				if (!_isAnimationRunning.ContainsKey(e.entityId.id))
					_isAnimationRunning[e.entityId.id] = false;

				//Run animation once
				if (!_isAnimationRunning[e.entityId.id])
				{
					_isAnimationRunning[e.entityId.id] = true;
					// The callback clears the flag so the next Execute can start another run. It
					// checks hasEntityId first; if the entity has lost its id by then, the flag
					// stays true and no new run starts for that key.
					spriteAnimation.Init(assetComponent.FileName, loop, assetComponent.FrameDelay, () =>
					{
						//Reset for current entityId
						if (e.hasEntityId)
							_isAnimationRunning[e.entityId.id] = false;
					});
				}
			}
		}
	}
}

/// <summary>
/// Whenever Sprite is replaced, loads the sprite by name through PathUtils, adds a SpriteRenderer
/// if needed, and puts it on the GameViews sorting layer.
/// </summary>
public class RenderSpriteSystem : ReactiveSystem<GameEntity>
{
	public RenderSpriteSystem(Contexts contexts) : base(contexts.game)
	{
	}

	protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
	{
		return context.CreateCollector(GameMatcher.Sprite);
	}

	protected override bool Filter(GameEntity entity)
	{
		return entity.hasSprite && entity.hasView;
	}

	protected override void Execute(List<GameEntity> entities)
	{
		foreach (var e in entities)
		{
			var go = e.view.gameObject;
			var sprite = go.GetComponent<SpriteRenderer>();
			const string spriteSortLayerName = "GameViews";

			if (sprite == null) sprite = go.AddComponent<SpriteRenderer>();
			sprite.sprite = PathUtils.LoadSprite(e.sprite.name);
			sprite.sortingLayerName = spriteSortLayerName;
		}
	}
}

/// <summary>
/// Each frame, makes sure the player has a TapToStartView. It shows the view only in the
/// TutorialCompleted state and hides it in every other state or when no State exists.
/// </summary>
public class RenderTapToStartSystem : IExecuteSystem
{
	readonly GameContext _gameCtx;
	readonly StateContext _stateCtx;

	public RenderTapToStartSystem(Contexts ctx)
	{
		_gameCtx = ctx.game;
		_stateCtx = ctx.state;
	}

	public void Execute()
	{
		if (_gameCtx.isPlayer && _gameCtx.playerEntity.hasView)
		{
			var player = _gameCtx.playerEntity.view.gameObject;
			var tapToStartView = player.GetComponent<TapToStartView>();
			if (tapToStartView == null)
				tapToStartView = player.AddComponent<TapToStartView>();

			// hasState is checked first because ShouldShowTapToStart reads state without checking
			// it.
			if (_stateCtx.hasState && ShouldShowTapToStart())
				tapToStartView.Show();
			else
				tapToStartView.Hide();
		}
	}

	bool ShouldShowTapToStart()
	{
		return _stateCtx.state.GameState == StateComponent.State.TutorialCompleted;
	}
}

#endregion

/// <summary>
/// View system that grabs all defined systems and initializes them to ctx
/// </summary>
public sealed class ViewSystems : Feature
{
	/// <summary>
	/// Feature executes these systems in the order they are added. The Render systems act only on
	/// entities with a View, and the reactive ones drop entities without one when they run. Each of
	/// them must therefore stay after whichever system gives entities their View, or that frame's
	/// changes are lost until the component changes again.
	/// </summary>
	public ViewSystems(Contexts ctx)
	{
		Add(new AddEntityIdSystem(ctx));
		Add(new AddEnemyTagSystem(ctx));
		Add(new AddEnemyAnimationsSystem(ctx));
		Add(new AddPlayerAnimationSystems(ctx));
		Add(new AddViewSystem(ctx));
		Add(new RenderSpriteSystem(ctx));
		Add(new ApplySpawnPositionSystem(ctx));
		Add(new RenderRotationSystem(ctx));
		Add(new RenderElevationSystem(ctx));
		Add(new RenderScaleSystem(ctx));
		Add(new AddGravitySystem(ctx));
		Add(new RefreshPositionSystem(ctx));
		Add(new ApplyThrustSystem(ctx));
		Add(new AddCollisionSystem(ctx));
		Add(new RenderSpriteAnimationSystem(ctx));
		Add(new RenderPlayerJetFireSystem(ctx));
		Add(new RenderPlayerJumpAnimationSystem(ctx));
		Add(new RenderMinionPreDeathAnimationSystem(ctx));
		Add(new RenderTapToStartSystem(ctx));
		Add(new RenderPlayerBlinkSystem(ctx));
		Add(new IsRigidbodySimulatedSystem(ctx));
		Add(new RenderPlayerChatBubbleSystem(ctx));
		Add(new RenderBulletCounterSystem(ctx));
		Add(new RenderShieldBoostSystem(ctx));
		Add(new RenderLightningSystem(ctx));
		Add(new RenderBoostPulseEffectSystem(ctx));
		Add(new RenderBoostsSystem(ctx));
	}
}
