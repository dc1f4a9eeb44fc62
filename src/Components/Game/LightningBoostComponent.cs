/*
 * Game-context lightning boost timer: int duration plus the float time it was last reduced.
 */
using Entitas;

public sealed class LightningBoostComponent : IComponent {
    public int TimeDuration;
    public float LastTimeWhenTimeDurationWasReduced;
}
