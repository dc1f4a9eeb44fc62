/*
 * Groups the bullet systems into one feature and runs them only while play allows shooting.
 * Execute skips every child system unless the game state is Game, or Tutorial with the tutorial
 * state's CanShoot set.
 */
using Entitas;
using UnityEngine;

public sealed class BulletSystems : Feature
{
    private readonly StateContext _stateCtx;
    
    public BulletSystems(Contexts ctx)
    {
        _stateCtx = ctx.state;

        Add(new AssignBulletLayerSystem(ctx));
        Add(new SpawnBulletSystem(ctx));
        Add(new ShootBulletOnTapSystem(ctx));
        Add(new ShootBulletSystem(ctx));
        Add(new CommandBulletMoveSystem(ctx));
        Add(new FreezeBulletOnGameOverSystem(ctx));
        // CreateBulletCounterSystem is an initialize system, so it runs through Initialize, which
        // the state check in Execute does not gate.
        Add(new CreateBulletCounterSystem(ctx));
    }

    public override void Execute()
    {
        if (IsGameStateValid())
        {
            base.Execute();
        }
    }

    private bool IsGameStateValid()
    {
        if (_stateCtx.state.GameState == StateComponent.State.Game)
            return true;

        if (_stateCtx.state.GameState == StateComponent.State.Tutorial && _stateCtx.tutorialState.TutorialState.CanShoot)
            return true;

        return false;
    }
}
