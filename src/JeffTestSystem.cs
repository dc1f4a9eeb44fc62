/*
 * Watches the state context's TutorialState. The first time that state asks for Jeff, it creates
 * one spawn request at MinionTestSystem's spawn position and records the request's creationIndex
 * in JeffTestState, which JeffTestContinueWhenKilledSystem compares against dying enemies.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Spawns the practice Jeff (mega alien) once, the first time the tutorial state asks for it.
/// </summary>
public class JeffTestSystem : ReactiveSystem<StateEntity>
{
    private readonly SpawnContext _spawnCtx;
    private readonly StateContext _stateCtx;
    /// <summary>
    /// Once set, this is never cleared, so later TutorialState replacements with SpawnJeff still
    /// true spawn nothing more while this system exists.
    /// </summary>
    private bool _wasJeffSpawned;

    public JeffTestSystem(Contexts ctx) : base(ctx.state)
    {
        _spawnCtx = ctx.spawn;
        _stateCtx = ctx.state;
    }

    protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
    {
        return context.CreateCollector(StateMatcher.TutorialState);
    }

    protected override bool Filter(StateEntity entity)
    {
        return entity.hasTutorialState;
    }

    protected override void Execute(List<StateEntity> entities)
    {
        entities.ForEach(entity =>
        {
            if (entity.tutorialState.TutorialState.SpawnJeff && !_wasJeffSpawned)
            {
                _wasJeffSpawned = true;

                SpawnEntity spawnEntity = _spawnCtx.CreateEntity();
                spawnEntity.AddSpawnJeff(MinionTestSystem.GetSpawnPosition());

                _stateCtx.ReplaceJeffTestState(spawnEntity.creationIndex);
            }
        });
    }
}
