/// <summary>
/// Runs the audio systems in the order added, view creation first and sound last.
/// </summary>
public class AudioSystems : Feature
{
    public AudioSystems(Contexts ctx)
    {
        Add(new AddAudioViewSystem(ctx));
        Add(new InitAudioSystem(ctx));
        Add(new PlayMusicSystem(ctx));
        Add(new PlaySoundSystem(ctx));
    }
}
