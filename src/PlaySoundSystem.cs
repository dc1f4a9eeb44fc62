/*
 * Plays each new Sound component through a SoundPlayer on the entity's view, then destroys the
 * view and the entity when playback completes. A set of file names kept across frames lets sounds
 * marked PlayOnlyOneInstance be dropped while the same file is still playing; the completion
 * callback removes the name again.
 */
using System.Collections.Generic;
using Core.Sound;
using Entitas;
using Entitas.Unity;
using Entitas.VisualDebugging.Unity;
using UnityEngine;

public class PlaySoundSystem : ReactiveSystem<AudioEntity>
{
    /// <summary>
    /// Holds file names from their start until their completion callback; every played sound adds
    /// its name, not only single-instance ones.
    /// </summary>
    private readonly HashSet<string> _currentlyPlayingSounds;

    public PlaySoundSystem(Contexts ctx)
        : base(ctx.audio)
    {
        _currentlyPlayingSounds = new HashSet<string>();
    }

    protected override ICollector<AudioEntity> GetTrigger(IContext<AudioEntity> context)
    {
        return context.CreateCollector(AudioMatcher.Sound);
    }

    protected override bool Filter(AudioEntity entity)
    {
        return entity.hasSound;
    }

    protected override void Execute(List<AudioEntity> entities)
    {
        entities.ForEach(entity =>
        {
            var soundPlayer = entity.view.gameObject.GetComponent<SoundPlayer>();

            if (soundPlayer == null)
            {
                soundPlayer = entity.view.gameObject.AddComponent<SoundPlayer>();
            }

            var soundFileName = entity.sound.FileName;
            var volume = entity.sound.Volume;
            // Add returns false when the same file is already playing, and that is what blocks a
            // second copy; the blocked entity and its view are destroyed at once.
            var wasAdded = _currentlyPlayingSounds.Add(soundFileName);

            // A duplicate is dropped only when its own PlayOnlyOneInstance is set; otherwise it
            // plays even though the name was already present.
            if (entity.sound.PlayOnlyOneInstance && !wasAdded)
            {
                entity.view.gameObject.Unlink();
                entity.view.gameObject.DestroyGameObject();
                entity.Destroy();
                return;
            }

            // When SoundPlayer invokes this callback, the name is freed so a single-instance sound
            // of the same file can play again.
            soundPlayer.PlayTrack(soundFileName, volume, () =>
            {
                _currentlyPlayingSounds.Remove(soundFileName);

                if (entity.hasView)
                {
                    // Unlink releases the view's link to the entity before the game object and
                    // then the entity are destroyed.
                    entity.view.gameObject.Unlink();
                    entity.view.gameObject.DestroyGameObject();
                }

                entity.Destroy();
            }, entity.sound.OnCompleteOffset);
        });
    }
}
