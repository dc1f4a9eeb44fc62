using Entitas;

/// <summary>
/// Keeps the Time context's unique components current; the clock is updated first.
/// </summary>
public sealed class TimeSystems : Feature
{
	public TimeSystems(Contexts ctx)
	{
		Add(new UpdateTimeSystem(ctx));
		Add(new UpdateSpeedSystem(ctx));
		Add(new UpdateShootingSpeedSystem(ctx));
		Add(new RefillBulletSystem(ctx));
	}
}
