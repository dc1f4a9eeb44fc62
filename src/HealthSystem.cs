/*
 * Marks an entity as destroyed when its Health is added or replaced with a value of zero or below;
 * for example, health 0 sets isDestroyed. GameOverSystem watches that flag on the player.
 */
using System.Collections.Generic;
using Entitas;

public class HealthSystem : ReactiveSystem<GameEntity>
{
	public HealthSystem(Contexts contexts) : base(contexts.game)
	{
	}

	protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
	{
		return context.CreateCollector(GameMatcher.Health);
	}

	protected override bool Filter(GameEntity entity)
	{
		return entity.hasHealth;
	}

	protected override void Execute(List<GameEntity> entities)
	{
		foreach (var entity in entities)
		{
			if (entity.health.value <= 0)
			{
				entity.isDestroyed = true;
			}
		}
	}
}
