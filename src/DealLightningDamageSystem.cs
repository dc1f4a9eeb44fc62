/*
 * While the player holds a lightning boost, every frame freezes each enemy, marks it for pre-death
 * and pushes it with a fixed local thrust, and freezes and stills each pickup. Once the boost is
 * gone, pickups are unfrozen a single time; a flag makes later frames skip that pass until the
 * boost returns.
 */
using System.Linq;
using Entitas;
using UnityEngine;

public class DealLightningDamageSystem : IExecuteSystem
{
    private readonly GameContext _gameCtx;
    private readonly IGroup<GameEntity> _enemyEntities;
    private readonly IGroup<GameEntity> _pickupEntities;

    public DealLightningDamageSystem(Contexts ctx)
    {
        _gameCtx = ctx.game;
        _enemyEntities = ctx.game.GetGroup(GameMatcher.Enemy);
        _pickupEntities = ctx.game.GetGroup(GameMatcher.Pickup);
    }

    /// <summary>
    /// Starts false, so the first frame without a boost also releases pickups once, even if no
    /// boost was ever active; it is reset to false on every boosted frame.
    /// </summary>
    private bool wasLightningDamageUndone;

    public void Execute()
    {
        // isPlayer is true only when a player entity exists, which the playerEntity read below
        // needs.
        if (!_gameCtx.isPlayer)
        {
            return;
        }

        var hasLightningBoost = _gameCtx.playerEntity.hasLightningBoost;
        
        // This branch runs on every frame of the boost, so enemies and pickups that appear
        // mid-boost are caught too.
        if (hasLightningBoost)
        {
            _enemyEntities.GetEntities()
                .ToList()
                .ForEach(enemyEntity =>
                {
                    if (enemyEntity.hasEnemy)
                    {
                        enemyEntity.isParalyzeMovement = true;
                        enemyEntity.isEnemyInPreDeath = true;

                        enemyEntity.ReplaceThrust(new Vector2(0, -1000), WorldSpaceType.Local);
                    }
                });
            
            _pickupEntities.GetEntities()
                .ToList()
                .ForEach(pickupEntity =>
                {
                    if (pickupEntity.hasPickup)
                    {
                        pickupEntity.isParalyzeMovement = true;
                        // Zero thrust keeps frozen pickups from being pushed.
                        pickupEntity.ReplaceThrust(new Vector2(0, 0), WorldSpaceType.Local);
                    }
                });

            wasLightningDamageUndone = false;
        }
        else if (!wasLightningDamageUndone)
        {
            _pickupEntities.GetEntities()
                .ToList()
                .ForEach(pickupEntity =>
                {
                    if (pickupEntity.hasPickup)
                    {
                        pickupEntity.isParalyzeMovement = false;
                    }
                });

            wasLightningDamageUndone = true;
        }
    }
}
