/*
 * While the player has a bullet boost, requests a shot pointing along +x on Execute calls 0, 10
 * and 20, so at most three per boost. These shots do not spend a bullet. The count keeps rising
 * while the boost lasts and returns to 0 when it ends.
 */
using Entitas;
using UnityEngine;

public class ShootBurstOnBoostTrigger : IExecuteSystem
{
    private readonly GameContext _gameCtx;
    private const int MaxBurstCount = 30;

    private int _burstCount = 0;

    public ShootBurstOnBoostTrigger(Contexts ctx)
    {
        _gameCtx = ctx.game;
    }

    public void Execute()
    {
        if (_gameCtx.playerEntity != null && _gameCtx.playerEntity.hasBulletBoost)
        {
            if (_burstCount < MaxBurstCount && _burstCount % 10 == 0)
            {
                // Shoot visual burst bullet
                Vector2 playerPosition = _gameCtx.playerEntity.position.value;
                float playerRotation = 0;
                _gameCtx.playerEntity.ReplaceShootBullet(playerPosition, playerRotation, false);
            }
            _burstCount++;
        }
        else
        {
            _burstCount = 0;
        }
    }
}
