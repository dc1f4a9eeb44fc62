/*
 * Starts the named track on the view of each audio entity whose Music component is added or
 * replaced, adding a MusicPlayer to that view's game object when none is there yet, and clears the
 * scene's MenuMusicPlayer game-over flag.
 */
using System.Collections.Generic;
using Core.Sound;
using Entitas;
using UnityEngine;
using Object = UnityEngine.Object;

public class PlayMusicSystem : ReactiveSystem<AudioEntity>
{
    public PlayMusicSystem(Contexts ctx)
        : base(ctx.audio)
    {
    }

    protected override ICollector<AudioEntity> GetTrigger(IContext<AudioEntity> context)
    {
        return context.CreateCollector(AudioMatcher.Music);
    }

    protected override bool Filter(AudioEntity entity)
    {
        return entity.hasMusic;
    }

    protected override void Execute(List<AudioEntity> entities)
    {
        entities.ForEach(entity => 
            {
                var musicPlayer = entity.view.gameObject.GetComponent<MusicPlayer>();

                // The player component is reused across tracks on the same game object, so only
                // the first track adds one.
                if (musicPlayer == null)
                {
                    musicPlayer = entity.view.gameObject.AddComponent<MusicPlayer>();
                }

                musicPlayer.PlayTrack(entity.music.FileName);

                // FindObjectOfType searches the loaded scene each time a track starts.
                var menuMusicPlayer = Object.FindObjectOfType<MenuMusicPlayer>();

                menuMusicPlayer.PlayGameOverMusic = false;
            });
    }
}
