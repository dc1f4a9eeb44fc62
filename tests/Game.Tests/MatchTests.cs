using Xunit;

public class MatchTests : SceneTest
{
    [Fact]
    public void TapStartsTheMatchAndTheScoreCountsSeconds()
    {
        Load();
        Assert.Equal(StateComponent.State.TutorialCompleted, State);
        Jump();
        Assert.Equal(StateComponent.State.Game, State);
        Frames(125);
        Assert.Equal(2, Ctx.time.time.TimeSinceMatchStarted);
    }
}
