/*
 * This spawns the tutorial minion the first time the tutorial flags ask for one. It creates a
 * spawn entity with a SpawnMinion position and stores that entity's creation index in
 * MinionTestState, which MinionTestContinueWhenKilledSystem matches against enemies entering
 * pre-death.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class MinionTestSystem : ReactiveSystem<StateEntity>
{
    private readonly SpawnContext _spawnCtx;
    private readonly StateContext _stateCtx;
    /// <summary>
    /// This latches after the first spawn, so later flag replacements with SpawnMinion still set
    /// add no second minion.
    /// </summary>
    private bool _wasMinionSpawned;

    public MinionTestSystem(Contexts ctx) : base(ctx.state)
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
            if (entity.tutorialState.TutorialState.SpawnMinion && !_wasMinionSpawned)
            {
                _wasMinionSpawned = true;

                SpawnEntity spawnEntity = _spawnCtx.CreateEntity();
                spawnEntity.AddSpawnMinion(GetSpawnPosition());

                _stateCtx.ReplaceMinionTestState(spawnEntity.creationIndex);
            }
        });
    }

    public static Vector2 GetSpawnPosition()
    {
        // The spawn point is 20% of a screen width past the right edge, at mid height; on a
        // 1000x600 screen that is screen point (1200, 300).
        float x = Screen.width + Screen.width * 0.2f;
        int y = Screen.height / 2;
        return Camera.main.ScreenToWorldPoint(new Vector2(x, y));
    }
}
