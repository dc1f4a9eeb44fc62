/*
 * Audio-context component holding one music file name string.
 */
using Entitas;

[Audio]
public sealed class MusicComponent : IComponent {
    public string FileName;
}
