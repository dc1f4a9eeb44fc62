/*
 * For each collision event while the state is Game, looks up both entity ids in the game context.
 * If either entity is the player and it has no shield boost, its health drops by 1. Events in any
 * other state, or without the player, change nothing.
 */
using Entitas;

public sealed class DamagePlayerOnCollisionContactSystem : ReactiveSystem<CollisionEntity>
{
    private readonly GameContext _gameCtx;
    private readonly StateContext _stateCtx;
    
    public DamagePlayerOnCollisionContactSystem(Contexts ctx) : base(ctx.collision)
    {
        _gameCtx = ctx.game;
        _stateCtx = ctx.state;
    }

    protected override ICollector<CollisionEntity> GetTrigger(IContext<CollisionEntity> context)
    {
        return context.CreateCollector(CollisionMatcher.CollisionEvent);
    }

    protected override bool Filter(CollisionEntity entity)
    {
        return entity.hasCollisionEvent;
    }

    protected override void Execute(System.Collections.Generic.List<CollisionEntity> entities)
    {
        entities.ForEach(entity =>
        {
            if (_stateCtx.state.GameState != StateComponent.State.Game)
            {
                return;
            }

            int entityId = entity.collisionEvent.EntityId;
            int otherEntityId = entity.collisionEvent.OtherEntityId;

            // Either lookup may return null when the id matches no game entity, and GetPlayer
            // accepts nulls.
            GameEntity first = _gameCtx.GetEntityWithEntityId(entityId);
            GameEntity second = _gameCtx.GetEntityWithEntityId(otherEntityId);
            GameEntity player = GetPlayer(first, second);
            
            if (player != null && !player.hasShieldBoost)
            {
                float health = player.health.value;
                player.ReplaceHealth(health - 1);
            }
        });
    }

    /// <summary>
    /// Returns whichever of the two entities is the player, checking first before second, or null
    /// if neither is.
    /// </summary>
    private GameEntity GetPlayer(GameEntity first, GameEntity second)
    {
        if (first != null && first.isPlayer)
        {
            return first;
        }

        if (second != null && second.isPlayer)
        {
            return second;
        }

        return null;
    }
}
