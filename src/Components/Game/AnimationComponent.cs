/*
 * Game-context animation data: file name, frame count and delay per frame.
 */
using Entitas;

public sealed class AnimationComponent : IComponent {
    public string FileName;
    public int FrameCount;
    public float FrameDelay;
}
