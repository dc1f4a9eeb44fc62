/*
 * Reacts to each add or replace of TutorialState. The first time SpawnCow is true, it creates a
 * spawn entity with a SpawnCow request at MinionTestSystem.GetSpawnPosition() and stores that
 * entity's creation index in CowTestState.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Spawns the practice cow once, the first time the tutorial state asks for it.
/// </summary>
public class CowTestSystem : ReactiveSystem<StateEntity>
{
    private readonly SpawnContext _spawnCtx;
    private readonly StateContext _stateCtx;
    /// <summary>
    /// Per system instance; once true, later states that still have SpawnCow set spawn nothing
    /// more.
    /// </summary>
    private bool _wasCowSpawned;

    public CowTestSystem(Contexts ctx) : base(ctx.state)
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
            if (entity.tutorialState.TutorialState.SpawnCow && !_wasCowSpawned)
            {
                _wasCowSpawned = true;

                SpawnEntity spawnEntity = _spawnCtx.CreateEntity();
                spawnEntity.AddSpawnCow(MinionTestSystem.GetSpawnPosition());

                // CowTestContinueWhenKilledSystem matches this index against a dying enemy's
                // SpawnEntityId.
                _stateCtx.ReplaceCowTestState(spawnEntity.creationIndex);
            }
        });
    }
}
