/*
 * Collects game entities when EnemyInPreDeath is added. For each one whose SpawnEntityId equals
 * the creation index that CowTestSystem stored in CowTestState, it replaces the tutorial state.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Advances the tutorial to Jeff when the spawned practice cow enters pre-death.
/// </summary>
public class CowTestContinueWhenKilledSystem : ReactiveSystem<GameEntity>
{
    private readonly StateContext _stateCtx;

    public CowTestContinueWhenKilledSystem(Contexts ctx) : base(ctx.game)
    {
        _stateCtx = ctx.state;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.EnemyInPreDeath);
    }

    protected override bool Filter(GameEntity entity)
    {
        // Checked again at execution, since the flag may have been removed after the entity was
        // collected.
        return entity.isEnemyInPreDeath;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        entities.ForEach(entity =>
        {
            if (_stateCtx.hasCowTestState
                && _stateCtx.cowTestState.CowSpawnEntityId == entity.spawnEntityId.Id)
            {
                // Flags in order: needs a jump, can shoot, no minion, no satellite, no cow, spawn
                // Jeff.
                _stateCtx.ReplaceTutorialState(new TutorialStateComponent.State(true, true, false, false, false, true));
            }
        });
    }
}
