/*
 * Once at startup, sets the game context's bullet counter to 8 remaining bullets out of a magazine
 * size of 8.
 */
using Entitas;
using UnityEngine;

public class CreateBulletCounterSystem : IInitializeSystem
{
    private readonly GameContext _gameCtx;

    public CreateBulletCounterSystem(Contexts ctx)
    {
        _gameCtx = ctx.game;
    }

    public void Initialize()
    {
        _gameCtx.ReplaceBulletCounter(8, 8);
    }
}
