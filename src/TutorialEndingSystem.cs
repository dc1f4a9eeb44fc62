/*
 * On entering TutorialEnding, this turns the death cooldown on, sets every bullet's health to 0
 * and plays the player's ending chat animation. When the animation finishes, it hides the bubble
 * and saves that the tutorial was shown, so ShowTutorialSystem skips it next time. It then cleans
 * up through GameController and raises the tutorial-ended event.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;

public class TutorialEndingSystem : ReactiveSystem<StateEntity>
{
    private readonly GameContext _gameCtx;
    private readonly StateContext _stateCtx;

    public TutorialEndingSystem(Contexts ctx) : base(ctx.state)
    {
        _gameCtx = ctx.game;
        _stateCtx = ctx.state;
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
            if (entity.state.GameState == StateComponent.State.TutorialEnding)
            {
                _stateCtx.isPlayerDeathCooldownActive = true;

                // This scans every entity in the game context and keeps the bullets, so each
                // bullet alive at this moment gets health 0.
                _gameCtx.GetEntities().ToList().FindAll(gameEntity =>
                {
                    return gameEntity.isBullet;
                }).ForEach(gameEntity =>
                {
                    gameEntity.ReplaceHealth(0f);
                });

                PlayerChatBubble chatBubble = _gameCtx.playerEntity.view.gameObject.GetComponent<PlayerChatBubble>();
                chatBubble.AnimateEnding(() =>
                {
                    chatBubble.Hide();
                    // The preference is saved before CleanUp and the event, so it is already set
                    // when anything reacts to them.
                    GameController.Instance.WasTutorialShownPreference.SetValue(true);
                    GameController.Instance.CleanUp();
                    GameController.Instance.TutorialEndedEvent.Raise();
                });
            }
        });
    }
}
