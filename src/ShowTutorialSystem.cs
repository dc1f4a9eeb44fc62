/*
 * When the game state becomes GameLoadingCompleted, the saved preference decides whether the
 * tutorial runs. A true value goes straight to TutorialCompleted; otherwise TutorialIntro starts
 * the intro.
 */
using System.Collections.Generic;
using Entitas;

public class ShowTutorialSystem : ReactiveSystem<StateEntity>
{
    private readonly StateContext _stateCtx;

    public ShowTutorialSystem(Contexts ctx) : base(ctx.state)
    {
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
            if (entity.state.GameState == StateComponent.State.GameLoadingCompleted)
            {
                if (GameController.Instance.WasTutorialShownPreference.GetValue())
                {
                    _stateCtx.ReplaceState(StateComponent.State.TutorialCompleted);
                    // This return leaves only the current entity's callback; without it, the state
                    // would be replaced a second time with TutorialIntro.
                    return;
                }

                _stateCtx.ReplaceState(StateComponent.State.TutorialIntro);
            }
        });
    }
}
