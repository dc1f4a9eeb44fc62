/*
 * This spawns the tutorial satellite the first time the tutorial flags ask for one. It shows the
 * satellite warning, creates a spawn entity with a SpawnSatellite position, and records that
 * entity's creation index in SatelliteTestState. SatelliteTestContinueWhenKilledSystem uses that
 * index to match the enemy as it enters pre-death.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class SatelliteTestSystem : ReactiveSystem<StateEntity>
{
    private readonly SpawnContext _spawnCtx;
    private readonly StateContext _stateCtx;
    /// <summary>
    /// This latches after the first spawn, so later flag replacements can neither spawn nor warn
    /// again.
    /// </summary>
    private bool _wasSatelliteSpawned;

    public SatelliteTestSystem(Contexts ctx) : base(ctx.state)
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
            if (entity.tutorialState.TutorialState.SpawnSatellite && !_wasSatelliteSpawned)
            {
                _wasSatelliteSpawned = true;

                TutorialController.Instance.ShowWarningSatellite();

                SpawnEntity spawnEntity = _spawnCtx.CreateEntity();
                spawnEntity.AddSpawnSatellite(GetSpawnPosition());

                _stateCtx.ReplaceSatelliteTestState(spawnEntity.creationIndex);
            }
        });
    }

    public static Vector2 GetSpawnPosition()
    {
        // The point is 20% of the width past the right edge, at mid height; y uses integer
        // division, so a height of 601 gives 300.
        float x = Screen.width + Screen.width * 0.2f;
        int y = Screen.height / 2;
        return Camera.main.ScreenToWorldPoint(new Vector2(x, y));
    }
}
