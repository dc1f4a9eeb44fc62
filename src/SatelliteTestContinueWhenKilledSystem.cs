/*
 * When an enemy enters pre-death and came from the spawn entity recorded by SatelliteTestSystem,
 * this sets the tutorial flags. It then moves the game to TutorialEnding, which
 * TutorialEndingSystem reacts to.
 */
using System.Collections.Generic;
using Entitas;

public class SatelliteTestContinueWhenKilledSystem : ReactiveSystem<GameEntity>
{
    private readonly StateContext _stateCtx;

    public SatelliteTestContinueWhenKilledSystem(Contexts ctx) : base(ctx.game)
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
            if (_stateCtx.hasSatelliteTestState
                && _stateCtx.satelliteTestState.SatelliteSpawnEntityId == entity.spawnEntityId.Id)
            {
                _stateCtx.ReplaceTutorialState(new TutorialStateComponent.State(true, true, false, false, false, false));
                _stateCtx.ReplaceState(StateComponent.State.TutorialEnding);
            }
        });
    }
}
