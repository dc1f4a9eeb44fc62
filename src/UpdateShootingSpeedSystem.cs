using Entitas;

/// <summary>
/// Shooting is allowed again once the cooldown has passed since the last shot.
/// </summary>
public sealed class UpdateShootingSpeedSystem : IInitializeSystem, IExecuteSystem
{
	const float CooldownInSeconds = 0.1f;

	readonly TimeContext _timeCtx;

	public UpdateShootingSpeedSystem(Contexts ctx)
	{
		_timeCtx = ctx.time;
	}

	public void Initialize()
	{
		_timeCtx.ReplaceShootingSpeed(true, CooldownInSeconds, 0);
	}

	public void Execute()
	{
		var c = _timeCtx.shootingSpeed;
		var isCooldownCompleted = _timeCtx.time.CurrentTime - c.LastBulletShootTime >= c.CooldownInSeconds;
		_timeCtx.ReplaceShootingSpeed(isCooldownCompleted, c.CooldownInSeconds, c.LastBulletShootTime);
	}
}
