/*
 * Starts the match on a qualifying press, but only while the state is TutorialCompleted; in any
 * other state a press does nothing. It switches the state to Game, sets the first time value to 0
 * while keeping CurrentTime and TimeSinceGameOpened, then raises MatchStartedEvent.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// After the tutorial, a tap on either side of the screen starts the match.
/// </summary>
public sealed class StartGameSystem : ReactiveSystem<InputEntity>
{
	readonly StateContext _stateCtx;
	readonly TimeContext _timeCtx;

	public StartGameSystem(Contexts ctx) : base(ctx.input)
	{
		_stateCtx = ctx.state;
		_timeCtx = ctx.time;
	}

	protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
	{
		return context.CreateCollector(InputMatcher.AnyOf(InputMatcher.KeyDown, InputMatcher.Mouse));
	}

	protected override bool Filter(InputEntity entity)
	{
		// && binds tighter than ||, so a navigation-up key held down or a pressed mouse each pass
		// on its own.
		return entity.isNavigationUp && entity.hasKeyDown && entity.keyDown.value
		       || entity.hasMouse && entity.mouse.isPressed;
	}

	protected override void Execute(List<InputEntity> entities)
	{
		if (_stateCtx.state.GameState != StateComponent.State.TutorialCompleted)
			return;

		_stateCtx.ReplaceState(StateComponent.State.Game);
		var time = _timeCtx.time;
		_timeCtx.ReplaceTime(0, time.CurrentTime, time.TimeSinceGameOpened);
		GameController.Instance.MatchStartedEvent.Raise();
	}
}
