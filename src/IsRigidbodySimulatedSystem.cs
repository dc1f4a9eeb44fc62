/*
 * Each frame, this sets whether the Rigidbody2D of every thrust entity, and of the player, is
 * simulated, based on the current game state. Bodies are always simulated in Game, simulated
 * conditionally in Tutorial, and never simulated in any other state.
 */
using System.Linq;
using Entitas;
using UnityEngine;

public sealed class IsRigidbodySimulatedSystem : IExecuteSystem
{
    private readonly IGroup<GameEntity> _entities;
    private readonly StateContext _stateCtx;
    private readonly GameContext _gameCtx;

    public IsRigidbodySimulatedSystem(Contexts ctx)
    {
        _stateCtx = ctx.state;
        _gameCtx = ctx.game;
        _entities = ctx.game.GetGroup(GameMatcher.Thrust);
    }

    public void Execute()
    {
        _entities.GetEntities().ToList().ForEach(entity =>
        {
            UpdateRigidbody(entity);
        });

        if (_gameCtx.playerEntity != null)
        {
            UpdateRigidbody(_gameCtx.playerEntity);
        }
    }

    private void UpdateRigidbody(GameEntity entity)
    {
        // Each entity updated here is expected to have a view with a Rigidbody2D attached.
        entity.view.gameObject.GetComponent<Rigidbody2D>().simulated = IsSimulated(entity);
    }

    private bool IsSimulated(GameEntity entity)
    {
        if (_stateCtx.state.GameState == StateComponent.State.Game)
        {
            return true;
        }

        if (_stateCtx.state.GameState == StateComponent.State.Tutorial)
        {
            // In the tutorial, the player stays frozen while the death cooldown is on; all other
            // cases follow the NeedsToJump flag.
            if (_stateCtx.isPlayerDeathCooldownActive && entity.isPlayer)
            {
                return false;
            }

            return _stateCtx.tutorialState.TutorialState.NeedsToJump;
        }

        return false;
    }
}
