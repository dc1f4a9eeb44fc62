/*
 * State-context game phase, one of eight enum values declared from Loading through GameOver.
 */
using Entitas;

[State]
public sealed class StateComponent : IComponent {

    public enum State {
        Loading,
        GameLoadingCompleted,
        TutorialIntro,
        Tutorial,
        TutorialEnding,
        TutorialCompleted,
        Game,
        GameOver
    }

    public StateComponent.State GameState;
}
