/*
 * This runs the tutorial's jump step from key input, collecting KeyDown entities and keeping only
 * those whose keyDown value is false. The first navigation-up entry in Tutorial state shows the
 * jump hint and sets a new tutorial flag set. Once the hint has finished and more than seven such
 * entries have arrived, it advances to the next flag set.
 */
using System.Collections.Generic;
using Entitas;

public class JumpTestSystem : ReactiveSystem<InputEntity>
{
    private readonly GameContext _gameCtx;
    private readonly StateContext _stateCtx;
    private bool _wasJumpInfoShown;
    private bool _wasJumpInfoDisplayedFully;
    private bool _wasMinionInfoShown;
    private bool _wasMinionInfoDisplayedFully;
    /// <summary>
    /// This counts every navigation-up entry in Tutorial state, including the one that showed the
    /// hint.
    /// </summary>
    private int _tapCount;

    public JumpTestSystem(Contexts ctx) : base(ctx.input)
    {
        _gameCtx = ctx.game;
        _stateCtx = ctx.state;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.KeyDown);
    }

    protected override bool Filter(InputEntity entity)
    {
        return entity.hasKeyDown && !entity.keyDown.value;
    }

    protected override void Execute(List<InputEntity> entities)
    {
        entities.ForEach(entity =>
        {
            if (entity.isNavigationUp)
            {
                if (_stateCtx.state.GameState == StateComponent.State.Tutorial)
                {
                    if (!_wasJumpInfoShown)
                    {
                        _wasJumpInfoShown = true;
                        ShowJumpInfo();
                        _stateCtx.ReplaceTutorialState(new TutorialStateComponent.State(true, false, false, false, false, false));
                    }

                    _tapCount++;

                    // Taps made during the hint still count: with eight taps before the hint ends,
                    // the first tap after it ends advances the step. Later taps replace the same
                    // flags again.
                    if (_tapCount > 7 && _wasJumpInfoDisplayedFully)
                    {
                        ContinueOnNextStep();
                    }
                }
            }
        });
    }

    private void ShowJumpInfo()
    {
        TutorialController.Instance.ShowJump2(() =>
        {
            _stateCtx.isPlayerDeathCooldownActive = false;
            _wasJumpInfoDisplayedFully = true;
        });
    }

    private void ContinueOnNextStep()
    {
        _stateCtx.ReplaceTutorialState(new TutorialStateComponent.State(true, true, false, false, false, false));
    }
}
