/*
 * Checks the audio entities that a match and game events create. When the match starts, the menu
 * music stops and the looping match music is created, though it is not played while music is
 * muted. A shot's sound and view are removed some frames after it plays. A second jump sound is
 * not created while one still plays. A raised event creates a coin sound only while its listener
 * component is enabled.
 */
using System.Linq;
using Core.Events;
using Core.Variables;
using Sound;
using UnityEngine;
using Xunit;

public class AudioTests : SceneTest
{
    private static AudioEntity[] Sounds(string fileName)
    {
        // Tests use this to count the sounds of one file; entities without a sound component are
        // skipped.
        return Ctx.audio.GetEntities().Where(e => e.hasSound && e.sound.FileName == fileName).ToArray();
    }

    private static AudioSource Source(AudioEntity entity) => entity.view.gameObject.GetComponent<AudioSource>();

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void MatchMusicPlaysSuperboyUnlessMuted(bool muted)
    {
        Scene.IsMusicMuted.SetValue(muted);
        StartMatch();
        // Single also proves that the match created exactly one music entity.
        var music = Source(Ctx.audio.GetEntities().Single(e => e.hasMusic));
        Assert.Equal("Superboy", music.clip.name);
        Assert.True(music.loop);
        Assert.Equal(!muted, music.isPlaying);
        Assert.False(Scene.MenuMusicPlayer.GetComponent<AudioSource>().isPlaying);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ShotSoundIsDestroyedWithItsViewWhenItsClipEnds(bool muted)
    {
        Scene.IsSoundMuted.SetValue(muted);
        StartMatch();
        Frames(30);
        Shoot();
        var shot = Assert.Single(Sounds("laser-shoot"));
        var view = shot.view.gameObject;
        // Muting only stops playback; the shot's sound entity and view exist either way.
        Assert.Equal(!muted, Source(shot).isPlaying);
        Frames(50);
        // The clip ends between 50 and 65 frames after the shot. The entity is still enabled at
        // the first count and disabled at the second.
        Assert.True(shot.isEnabled);
        Frames(15);
        Assert.False(shot.isEnabled);
        // A destroyed Unity object compares false, so this shows the view's GameObject was
        // destroyed along with the entity.
        Assert.False(view);
    }

    [Fact]
    public void JumpSoundAskedForWhileOnePlaysIsNotPlayedAndLeavesNothing()
    {
        StartMatch();
        Jump();
        Jump();
        // Single shows that the second request made no entity, and the first one keeps playing.
        Assert.True(Source(Assert.Single(Sounds("retro-jump"))).isPlaying);
    }

    [Fact]
    public void RaisedEventCreatesASoundOnlyWhileTheComponentIsEnabled()
    {
        StartMatch();
        var coinEvent = ScriptableObject.CreateInstance<GameEvent>();
        CreateSoundEntityOnEvent onEvent = null;
        EngineHost.LoadScene(() =>
        {
            onEvent = new GameObject("CoinSound").AddComponent<CreateSoundEntityOnEvent>();
            onEvent.Event = coinEvent;
            onEvent.SoundFilename = new StringReference { Value = "coin" };
        });
        coinEvent.Raise();
        // Playback is checked a frame after the raise. Entity counts below are checked right after
        // each raise, so the entity itself appears without a frame.
        Frames(1);
        Assert.True(Source(Assert.Single(Sounds("coin"))).isPlaying);

        onEvent.enabled = false;
        coinEvent.Raise();
        // With the component disabled, the raise adds nothing.
        Assert.Single(Sounds("coin"));
        onEvent.enabled = true;
        coinEvent.Raise();
        Assert.Equal(2, Sounds("coin").Length);
    }
}
