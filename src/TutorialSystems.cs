/// <summary>
/// Groups the tutorial systems into one Feature, which Entitas executes in the order they are
/// added. ShowTutorialSystem therefore runs first, and the intro and ending systems run last in
/// each pass.
/// </summary>
public sealed class TutorialSystems : Feature
{
    public TutorialSystems(Contexts ctx)
    {
        Add(new ShowTutorialSystem(ctx));
        Add(new JumpTestSystem(ctx));
        Add(new ShootTestSystem(ctx));
        Add(new MinionTestSystem(ctx));
        Add(new MinionTestContinueWhenKilledSystem(ctx));
        Add(new CowTestSystem(ctx));
        Add(new CowTestContinueWhenKilledSystem(ctx));
        Add(new JeffTestSystem(ctx));
        Add(new JeffTestContinueWhenKilledSystem(ctx));
        Add(new SatelliteTestSystem(ctx));
        Add(new SatelliteTestContinueWhenKilledSystem(ctx));
        Add(new TutorialIntroSystem(ctx));
        Add(new TutorialEndingSystem(ctx));
    }
}
