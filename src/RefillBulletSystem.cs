using Entitas;

/// <summary>
/// Puts one bullet back into the counter every BulletRefillTimeInSeconds, up to the magazine size.
/// </summary>
public sealed class RefillBulletSystem : IInitializeSystem, IExecuteSystem
{
	readonly TimeContext _timeCtx;
	readonly GameContext _gameCtx;

	public RefillBulletSystem(Contexts ctx)
	{
		_timeCtx = ctx.time;
		_gameCtx = ctx.game;
	}

	public void Initialize()
	{
		_timeCtx.ReplaceRefillBullet(_timeCtx.time.CurrentTime);
	}

	public void Execute()
	{
		var currentTime = _timeCtx.time.CurrentTime;
		if (currentTime - _timeCtx.refillBullet.LastBulletRefillTime < Constants.BulletRefillTimeInSeconds) return;

		_timeCtx.ReplaceRefillBullet(currentTime);
		var counter = _gameCtx.bulletCounter;
		if (counter.BulletCount < counter.MagazineSize)
			_gameCtx.ReplaceBulletCounter(counter.BulletCount + 1, counter.MagazineSize);
	}
}
