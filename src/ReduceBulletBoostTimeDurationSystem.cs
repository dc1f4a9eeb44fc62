/*
 * Counts down the bullet boost of each game entity that has one, one unit per elapsed time unit,
 * and removes the boost when the count would reach zero. Each step stamps the current time, which
 * the next step measures from.
 */
using System.Linq;
using Entitas;

public sealed class ReduceBulletBoostTimeDurationSystem : IExecuteSystem
{
    private readonly TimeContext _timeCtx;
    private readonly StateContext _stateCtx;
    private readonly IGroup<GameEntity> _gameEntitiesWithBulletBoost;

    public ReduceBulletBoostTimeDurationSystem(Contexts ctx)
    {
        _timeCtx = ctx.time;
        _stateCtx = ctx.state;
        _gameEntitiesWithBulletBoost = ctx.game.GetGroup(GameMatcher.BulletBoost);
    }

    public void Execute()
    {
        // Nothing ticks while the time or state context is empty, so the boost does not run down
        // then.
        if (!_timeCtx.hasTime || !_stateCtx.hasState)
        {
            return;
        }

        _gameEntitiesWithBulletBoost.GetEntities()
            .ToList()
            .ForEach(entity =>
            {
                if (entity.hasBulletBoost)
                {
                    var bulletBoost = entity.bulletBoost;
                    var timeDuration = bulletBoost.TimeDuration;
                    var lastTimeWhenTimeDurationWasReduced =
                        bulletBoost.LastTimeWhenTimeDurationWasReduced;
                    var actualTime = _timeCtx.time.CurrentTime;
                    var newTimeDuration = timeDuration - 1;

                    // Example: with 30 stamped at 10.0, a frame at 10.6 changes nothing and a
                    // frame at 11.2 stores 29 stamped at 11.2; stamping the frame time rather than
                    // 11.0 means at most one unit goes per frame and lateness is not made up.
                    if (actualTime >= lastTimeWhenTimeDurationWasReduced + 1)
                    {
                        if (newTimeDuration > 0)
                        {
                            entity.ReplaceBulletBoost(newTimeDuration, actualTime);
                        }
                        else
                        {
                            // At 1 the next step would give 0, so the component is removed instead
                            // of being kept at zero.
                            entity.RemoveBulletBoost();
                        }
                    }
                }
            });
    }
}
