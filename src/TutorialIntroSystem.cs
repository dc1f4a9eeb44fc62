/*
 * On entering TutorialIntro, this plays the player's intro chat animation. When the animation
 * finishes, it hides the bubble, resets all tutorial flags to false, switches the game to Tutorial
 * and shows the first jump hint.
 */
using System.Collections.Generic;
using Entitas;

public class TutorialIntroSystem : ReactiveSystem<StateEntity>
{
    private readonly StateContext _stateCtx;
    private readonly GameContext _gameCtx;

    public TutorialIntroSystem(Contexts ctx) : base(ctx.state)
    {
        _stateCtx = ctx.state;
        _gameCtx = ctx.game;
    }

    protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
    {
        return context.CreateCollector(StateMatcher.State);
    }

    protected override bool Filter(StateEntity entity)
    {
        return entity.hasState;
    }

    protected override void Execute(List<StateEntity> entities)
    {
        entities.ForEach(entity =>
        {
            if (entity.state.GameState == StateComponent.State.TutorialIntro)
            {
                PlayerChatBubble chatBubble = _gameCtx.playerEntity.view.gameObject.GetComponent<PlayerChatBubble>();
                chatBubble.AnimateIntro(() =>
                {
                    chatBubble.Hide();
                    // Jumps stay held until the second jump hint is over (JumpTestSystem).
                    _stateCtx.isPlayerDeathCooldownActive = true;
                    // Flags are reset before the state changes, so the step systems reacting to
                    // them see all-false flags and spawn or show nothing yet.
                    _stateCtx.ReplaceTutorialState(new TutorialStateComponent.State(false, false, false, false, false, false));
                    // Entering Tutorial is what lets JumpTestSystem start reacting to
                    // navigation-up input.
                    _stateCtx.ReplaceState(StateComponent.State.Tutorial);
                    TutorialController.Instance.ShowJump1(() => { });
                });
            }
        });
    }
}
