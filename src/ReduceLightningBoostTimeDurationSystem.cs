/*
 * Counts down the lightning boost of each game entity that has one, one unit per elapsed time
 * unit, removing it when the count would reach zero. Every step records the current time, and the
 * next step is measured from that record.
 */
using System.Linq;
using Entitas;

public sealed class ReduceLightningBoostTimeDurationSystem : IExecuteSystem
{
    private readonly TimeContext _timeCtx;
    private readonly StateContext _stateCtx;
    private readonly IGroup<GameEntity> _gameEntitiesWithLightningBoost;

    public ReduceLightningBoostTimeDurationSystem(Contexts ctx)
    {
        _timeCtx = ctx.time;
        _stateCtx = ctx.state;
        _gameEntitiesWithLightningBoost = ctx.game.GetGroup(GameMatcher.LightningBoost);
    }

    public void Execute()
    {
        // Counting pauses while either the time or the state context is empty.
        if (!_timeCtx.hasTime || !_stateCtx.hasState)
        {
            return;
        }

        _gameEntitiesWithLightningBoost.GetEntities()
            .ToList()
            .ForEach(entity =>
            {
                if (entity.hasLightningBoost)
                {
                    var lightningBoost = entity.lightningBoost;
                    var timeDuration = lightningBoost.TimeDuration;
                    var lastTimeWhenTimeDurationWasReduced =
                        lightningBoost.LastTimeWhenTimeDurationWasReduced;
                    var actualTime = _timeCtx.time.CurrentTime;
                    var newTimeDuration = timeDuration - 1;

                    // Example: a boost of 2 stamped at 5.0 becomes 1 stamped at 6.3 on a frame at
                    // 6.3, then is removed on the first frame at or after 7.3; since the frame
                    // time is stored, at most one unit is taken per frame.
                    if (actualTime >= lastTimeWhenTimeDurationWasReduced + 1)
                    {
                        if (newTimeDuration > 0)
                        {
                            entity.ReplaceLightningBoost(newTimeDuration, actualTime);
                        }
                        else
                        {
                            // Removing the component ends the lightning effect in
                            // DealLightningDamageSystem, which then releases pickups once.
                            entity.RemoveLightningBoost();
                        }
                    }
                }
            });
    }
}
