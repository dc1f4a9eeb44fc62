/*
 * On initialization, creates one audio entity with a Music component holding a fixed string.
 */
using Entitas;

public class InitAudioSystem : IInitializeSystem {
    readonly AudioContext _audioCtx;

    public InitAudioSystem(Contexts ctx) {
        _audioCtx = ctx.audio;
    }

    public void Initialize() {
        _audioCtx.CreateEntity().AddMusic("Superboy");
    }
}
