/*
 * Time-context clock values: whole time since match start, current time, time since opening.
 */
using Entitas;

[Time]
public sealed class TimeComponent : IComponent {
    public int TimeSinceMatchStarted;
    public float CurrentTime;
    public float TimeSinceGameOpened;
}
