using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests that run the game scene: a fresh engine, physics settings and scene assets for each test.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected readonly GameScene Scene;

    protected SceneTest()
    {
        EngineHost.Reset();
        Contexts.sharedInstance = new Contexts();
        GameScene.SetUpPhysics();
        Scene = new GameScene();
    }

    public void Dispose()
    {
        EngineHost.Reset();
    }

    protected static Contexts Ctx => Contexts.sharedInstance;

    protected static StateComponent.State State => Ctx.state.state.GameState;

    /// <summary>Loads the scene as the example does, with the tutorial already shown unless asked.</summary>
    protected void Load(bool tutorialShown = true)
    {
        Scene.WasTutorialShown.SetValue(tutorialShown);
        Scene.Load();
        // The state reacts to the completed loading in the next frame.
        Frames(1);
    }

    protected static void Frames(int count)
    {
        EngineHost.Step(count);
    }

    /// <summary>A touch at a screen pixel that begins and ends a frame later, as the example's tap.</summary>
    protected static void Tap(float x, float y)
    {
        var finger = EngineHost.BeginTouch(new Vector2(x, y));
        EngineHost.Step();
        EngineHost.EndTouch(finger);
        EngineHost.Step();
    }

    protected static void Jump() => Tap(300, 540);

    protected static void Shoot() => Tap(1500, 540);

    /// <summary>Loads the scene and taps to start a match.</summary>
    protected void StartMatch()
    {
        Load();
        Jump();
    }
}
