/*
 * Game-context shield boost timer: int duration plus the float time it was last reduced.
 */
using Entitas;

public sealed class ShieldBoostComponent : IComponent {
    public int TimeDuration;
    public float LastTimeWhenTimeDurationWasReduced;
}
