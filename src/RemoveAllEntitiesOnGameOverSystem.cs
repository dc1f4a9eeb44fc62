using System.Collections.Generic;
using Entitas;

/// <summary>
/// When the game is over, every game entity with a view is marked Destroyed, so
/// DestroyEntitySystem removes it with its view. Entities without a view, such as the bullet
/// counter read every frame, stay.
/// </summary>
public sealed class RemoveAllEntitiesOnGameOverSystem : ReactiveSystem<StateEntity>
{
	readonly GameContext _gameCtx;

	public RemoveAllEntitiesOnGameOverSystem(Contexts ctx) : base(ctx.state)
	{
		_gameCtx = ctx.game;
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
		foreach (var e in _gameCtx.GetEntities())
		{
			if (e.hasView)
				e.isDestroyed = true;
		}
	}
}
