/*
 * During the tutorial, watches collision events for contact between the player and a satellite
 * enemy. Both ids of each event are looked up in the game context. When one is the player and the
 * other is a satellite, the state context is flagged and its state is replaced with
 * TutorialEnding. Events in any other state are ignored.
 */
using Entitas;

public sealed class FlagPlayerCollidedWithSatelliteSystem : ReactiveSystem<CollisionEntity>
{
    private readonly StateContext _stateCtx;
    private readonly GameContext _gameCtx;

    public FlagPlayerCollidedWithSatelliteSystem(Contexts ctx) : base(ctx.collision)
    {
        _stateCtx = ctx.state;
        _gameCtx = ctx.game;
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
            // The state is read for each event, so once an event switches it to TutorialEnding,
            // the remaining events in the same batch return here.
            if (_stateCtx.state.GameState != StateComponent.State.Tutorial)
            {
                return;
            }
            
            int entityId = entity.collisionEvent.EntityId;
            int otherEntityId = entity.collisionEvent.OtherEntityId;

            GameEntity first = _gameCtx.GetEntityWithEntityId(entityId);
            GameEntity second = _gameCtx.GetEntityWithEntityId(otherEntityId);
            GameEntity player = GetPlayer(first, second);
            GameEntity satelliteEntity = GetSatellite(first, second);
            
            if (player != null && satelliteEntity != null)
            {
                // Sets both the flag and the new state; the flag is not cleared by this system.
                _stateCtx.isPlayerCollidedWithSatellite = true;
                _stateCtx.ReplaceState(StateComponent.State.TutorialEnding);
            }
        });
    }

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
    
    /// <summary>
    /// Returns whichever entity is an enemy of type Satellite, checking first before second. Null
    /// entities and entities without an enemy component are passed over.
    /// </summary>
    private GameEntity GetSatellite(GameEntity first, GameEntity second)
    {
        if (first != null && first.hasEnemy && first.enemy.Type == EnemyComponent.EnemyType.Satellite)
        {
            return first;
        }

        if (second != null && second.hasEnemy && second.enemy.Type == EnemyComponent.EnemyType.Satellite)
        {
            return second;
        }

        return null;
    }
}
