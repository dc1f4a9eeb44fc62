/*
 * Counts down the shield boost of each game entity that has one by one unit per elapsed time unit,
 * and removes the boost when the count would reach zero. Each reduction stores the current time,
 * and the next is measured from it.
 */
using System.Linq;
using Entitas;

public sealed class ReduceShieldBoostTimeDurationSystem : IExecuteSystem
{
    private readonly TimeContext _timeCtx;
    private readonly StateContext _stateCtx;
    private readonly IGroup<GameEntity> _gameEntitiesWithShieldBoost;

    public ReduceShieldBoostTimeDurationSystem(Contexts ctx)
    {
        _timeCtx = ctx.time;
        _stateCtx = ctx.state;
        _gameEntitiesWithShieldBoost = ctx.game.GetGroup(GameMatcher.ShieldBoost);
    }

    public void Execute()
    {
        // Counting is paused while the time or state context is empty.
        if (!_timeCtx.hasTime || !_stateCtx.hasState)
        {
            return;
        }

        _gameEntitiesWithShieldBoost.GetEntities()
            .ToList()
            .ForEach(entity =>
            {
                if (entity.hasShieldBoost)
                {
                    var shieldBoost = entity.shieldBoost;
                    var timeDuration = shieldBoost.TimeDuration;
                    var lastTimeWhenTimeDurationWasReduced =
                        shieldBoost.LastTimeWhenTimeDurationWasReduced;
                    var actualTime = _timeCtx.time.CurrentTime;
                    var newTimeDuration = timeDuration - 1;

                    // Example: 20 stamped at 3.0 stays 20 on a frame at 3.9, then becomes 19
                    // stamped at 4.1; because the frame time is stored instead of 4.0, at most one
                    // unit goes per frame and late frames are not made up.
                    if (actualTime >= lastTimeWhenTimeDurationWasReduced + 1)
                    {
                        if (newTimeDuration > 0)
                        {
                            entity.ReplaceShieldBoost(newTimeDuration, actualTime);
                        }
                        else
                        {
                            // At 1 the next step would be 0, so the component is removed rather
                            // than kept at zero.
                            entity.RemoveShieldBoost();
                        }
                    }
                }
            });
    }
}
