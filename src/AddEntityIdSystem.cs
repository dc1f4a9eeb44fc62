/*
 * When Pickup, Bullet or Enemy is added to an entity, this gives it an EntityId equal to its
 * creation index, which no other entity in the game context shares.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AddEntityIdSystem : ReactiveSystem<GameEntity>
{
    public AddEntityIdSystem(Contexts ctx) : base(ctx.game)
    {
    }
    
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AnyOf(
            GameMatcher.Pickup,
            GameMatcher.Bullet,
            GameMatcher.Enemy
            ));
    }

    protected override bool Filter(GameEntity entity)
    {
        // Entities that already have an id are skipped, so replacing one of the trigger components
        // keeps the first id.
        return !entity.hasEntityId;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        entities.ForEach(entity =>
        {
            entity.AddEntityId(entity.creationIndex);
        });
    }
}
