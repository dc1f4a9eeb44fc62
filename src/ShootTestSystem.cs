/*
 * The first time the tutorial flags allow shooting, this shows the first shooting hint and chains
 * the second hint from its completion callback. After that, the latch makes later replacements
 * with CanShoot set do nothing.
 */
using System.Collections.Generic;
using Entitas;

public class ShootTestSystem : ReactiveSystem<StateEntity>
{
    private bool _wasShoot1Shown;

    public ShootTestSystem(Contexts ctx) : base(ctx.state)
    {
    }

    protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
    {
        return context.CreateCollector(StateMatcher.TutorialState);
    }

    protected override bool Filter(StateEntity entity)
    {
        return entity.hasTutorialState;
    }

    protected override void Execute(List<StateEntity> entities)
    {
        entities.ForEach(entity =>
        {
            if (entity.tutorialState.TutorialState.CanShoot && !_wasShoot1Shown)
            {
                _wasShoot1Shown = true;

                TutorialController.Instance.ShowShoot1(() =>
                {
                    TutorialController.Instance.ShowShoot2();
                });
            }
        });
    }
}
