/*
 * When an enemy enters pre-death, this checks whether it came from the spawn entity recorded by
 * MinionTestSystem; if so, it sets the tutorial flags for the next step.
 */
using System.Collections.Generic;
using Entitas;

public class MinionTestContinueWhenKilledSystem : ReactiveSystem<GameEntity>
{
    private readonly StateContext _stateCtx;

    public MinionTestContinueWhenKilledSystem(Contexts ctx) : base(ctx.game)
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
            if (_stateCtx.hasMinionTestState
                && _stateCtx.minionTestState.MinionSpawnEntityId == entity.spawnEntityId.Id)
            {
                _stateCtx.ReplaceTutorialState(new TutorialStateComponent.State(true, true, false, false, true, false));
            }
        });
    }
}
