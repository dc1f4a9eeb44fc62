/*
 * Audio-context data for one sound: file, volume, single-instance flag and completion offset.
 */
using Entitas;

[Audio]
public sealed class SoundComponent : IComponent {
    public string FileName;
    public bool PlayOnlyOneInstance;
    public float Volume;
    public float OnCompleteOffset;
}
