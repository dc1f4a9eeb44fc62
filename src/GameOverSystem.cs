/*
 * Each frame, checks the Destroyed group for a destroyed player. For each one found, it stops the
 * in-game music, tells the menu music player to play game-over music, switches the state to
 * GameOver and raises the match-ended event.
 */
using System.Linq;
using Core.Sound;
using Entitas;

/// <summary>
/// After player was destroyed, update state context etc.
/// </summary>
public sealed class GameOverSystem : IExecuteSystem
{
	readonly StateContext _stateCtx;
	readonly AudioContext _audioCtx;

	readonly IGroup<GameEntity> _destroyedEntities;

	public GameOverSystem(Contexts ctx)
	{
		_stateCtx = ctx.state;
		_audioCtx = ctx.audio;

		_destroyedEntities = ctx.game.GetGroup(GameMatcher.Destroyed);
	}

	public void Execute()
	{
		_destroyedEntities.GetEntities().ToList()
			.FindAll(entity => entity.isPlayer && entity.isDestroyed)
			.ForEach(entity =>
		{
			_audioCtx.musicEntity.view.gameObject.GetComponent<MusicPlayer>().Stop();
			var menuMusicPlayer = UnityEngine.Object.FindObjectOfType<MenuMusicPlayer>();
			menuMusicPlayer.PlayGameOverMusic = true;
			
			// This GameOver state change is what FreezeEnemiesOnGameOverSystem reacts to.
			_stateCtx.ReplaceState(StateComponent.State.GameOver);
			GameController.Instance.MatchEndedEvent.Raise();
		});
	}
}
