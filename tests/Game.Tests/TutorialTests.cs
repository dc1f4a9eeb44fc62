/*
 * Plays the tutorial in a loaded scene through simulated touches and frame steps, and checks the
 * order of game states, the order of enemy spawns and the saved shown flag. Run advances one frame
 * at a time, recording each new state and each newly created enemy into the shared lists and
 * asserting player health never changes. Touch holds a finger at a horizontal position for one
 * frame, then waits ten.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests : SceneTest
{
    private readonly List<StateComponent.State> _states = new List<StateComponent.State>();
    private readonly List<EnemyComponent.EnemyType> _spawned = new List<EnemyComponent.EnemyType>();
    /// <summary>
    /// Creation indexes of enemies already recorded, so each enemy enters _spawned once.
    /// </summary>
    private readonly HashSet<int> _seen = new HashSet<int>();
    /// <summary>
    /// Captured before the first Run; every frame Run asserts health still equals it.
    /// </summary>
    private float _health;

    [Fact]
    public void FirstLaunchPlaysTheStepsInOrderAndSavesTheShownFlag()
    {
        Load(tutorialShown: false);
        // Run compares against the last entry, so the list needs this starting state.
        _states.Add(State);
        _health = Ctx.game.playerEntity.health.value;
        Run(200);
        // At most 120 rounds of one touch at x 300 and five at x 1500, stopping once a reload is
        // requested.
        for (var i = 0; i < 120 && !Scene.ReloadRequested; i++)
        {
            Touch(300);
            for (var shot = 0; shot < 5; shot++)
            {
                Touch(1500);
            }
        }

        Assert.True(Scene.ReloadRequested);
        // Reloading shows the state after the tutorial, expected to be TutorialCompleted.
        Scene.Load();
        Frames(1);
        _states.Add(State);
        Assert.Equal(new[]
        {
            StateComponent.State.TutorialIntro, StateComponent.State.Tutorial, StateComponent.State.TutorialEnding,
            StateComponent.State.TutorialCompleted
        }, _states);
        Assert.Equal(new[]
        {
            EnemyComponent.EnemyType.Normal, EnemyComponent.EnemyType.Cow, EnemyComponent.EnemyType.MegaAlien,
            EnemyComponent.EnemyType.Satellite
        }, _spawned);
        Assert.True(Scene.WasTutorialShown.GetValue());
    }

    [Fact]
    public void SatelliteStepAlsoEndsWhenThePracticeSatelliteIsKilled()
    {
        Load(tutorialShown: false);
        Frames(200);
        Assert.Equal(StateComponent.State.Tutorial, State);
        // What the Jeff step leaves when Jeff is killed.
        Ctx.state.ReplaceTutorialState(new TutorialStateComponent.State(true, true, false, true, false, false));
        Frames(3);
        var satellite = Ctx.game.GetGroup(GameMatcher.Enemy).GetSingleEntity();
        Assert.Equal(EnemyComponent.EnemyType.Satellite, satellite.enemy.Type);
        // After this key press the satellite is expected to be in pre-death.
        EngineHost.PressKey(KeyCode.L);
        Frames(3);
        Assert.True(satellite.isEnemyInPreDeath);
        Assert.Equal(StateComponent.State.TutorialEnding, State);
        Assert.False(Ctx.state.isPlayerCollidedWithSatellite);
    }

    private void Touch(float x)
    {
        var finger = EngineHost.BeginTouch(new Vector2(x, 540));
        Run(1);
        EngineHost.EndTouch(finger);
        Run(10);
    }

    private void Run(int frames)
    {
        for (var i = 0; i < frames; i++)
        {
            Frames(1);
            // Stops before any checks once a reload is pending.
            if (Scene.ReloadRequested)
            {
                return;
            }

            if (State != _states[_states.Count - 1])
            {
                _states.Add(State);
            }

            Assert.Equal(_health, Ctx.game.playerEntity.health.value);
            var enemies = Ctx.game.GetGroup(GameMatcher.Enemy).GetEntities();
            // HashSet.Add returns true only for an unseen index, so only enemies new this frame
            // pass.
            foreach (var enemy in enemies.Where(e => _seen.Add(e.creationIndex)))
            {
                // A step's enemy comes only once the one before is dying.
                Assert.All(enemies, e => Assert.True(e == enemy || e.isEnemyInPreDeath));
                _spawned.Add(enemy.enemy.Type);
            }
        }
    }
}
