/*
 * Reacts to game enemies entering pre-death. When the dying enemy came from the spawn request that
 * JeffTestSystem recorded in JeffTestState, it replaces the tutorial state so the tutorial moves
 * on.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Advances the tutorial to the satellite when the spawned practice Jeff enters pre-death.
/// </summary>
public class JeffTestContinueWhenKilledSystem : ReactiveSystem<GameEntity>
{
    private readonly StateContext _stateCtx;

    public JeffTestContinueWhenKilledSystem(Contexts ctx) : base(ctx.game)
    {
        _stateCtx = ctx.state;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.EnemyInPreDeath);
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.isEnemyInPreDeath;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        entities.ForEach(entity =>
        {
            // JeffSpawnEntityId holds the spawn request's creationIndex; for example, a request
            // created as entity 42 matches only an enemy whose spawnEntityId.Id is 42.
            if (_stateCtx.hasJeffTestState
                && _stateCtx.jeffTestState.JeffSpawnEntityId == entity.spawnEntityId.Id)
            {
                _stateCtx.ReplaceTutorialState(new TutorialStateComponent.State(true, true, false, true, false, false));
            }
        });
    }
}
