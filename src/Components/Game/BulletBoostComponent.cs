/*
 * Game-context bullet boost timer: int duration plus the float time it was last reduced.
 */
using Entitas;

public sealed class BulletBoostComponent : IComponent {
    public int TimeDuration;
    public float LastTimeWhenTimeDurationWasReduced;
}
