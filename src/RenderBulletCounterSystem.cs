/*
 * This drives the bullet counter progress bar. Initialization finds it by the "BulletCounter" tag
 * and throws if either the object or its ProgressBar is missing. Each frame, the bar is shown only
 * in Game or Tutorial state and filled from the game context's BulletCounter.
 */
using System;
using Entitas;
using UnityEngine;

public class RenderBulletCounterSystem : IInitializeSystem, IExecuteSystem
{
    private readonly GameContext _gameCtx;
    private readonly StateContext _stateCtx;
    private ProgressBar _bulletCounterProgressBar;

    public RenderBulletCounterSystem(Contexts ctx)
    {
        _gameCtx = ctx.game;
        _stateCtx = ctx.state;
    }

    public void Initialize()
    {
        GameObject bulletCounterGameObject = GameObject.FindGameObjectWithTag("BulletCounter");

        if (bulletCounterGameObject == null)
        {
            throw new Exception("BulletCounter not found!");
        }

        _bulletCounterProgressBar = bulletCounterGameObject.GetComponent<ProgressBar>();

        if (_bulletCounterProgressBar == null)
        {
            throw new Exception("BulletCounter ProgressBar not found!");
        }
    }

    public void Execute()
    {
        _bulletCounterProgressBar.gameObject.SetActive(ShouldShowBulletCounter());
        // Visibility is set before this check, so without a BulletCounter the bar still shows or
        // hides but keeps its last values.
        if (!_gameCtx.hasBulletCounter) return;

        _bulletCounterProgressBar.SetMaxProgress(_gameCtx.bulletCounter.MagazineSize);
        // Max is set before progress, so a magazine of 10 with 3 bullets left shows 3 of 10.
        _bulletCounterProgressBar.SetProgress(_gameCtx.bulletCounter.BulletCount);
    }

    private bool ShouldShowBulletCounter()
    {
        return _stateCtx.hasState
               && (_stateCtx.state.GameState == StateComponent.State.Game
                   || _stateCtx.state.GameState == StateComponent.State.Tutorial);
    }
}
