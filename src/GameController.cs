/*
 * Sets up and drives the Entitas game systems for a match and tears them down at game over. Start
 * publishes the static Instance, caches ads unless the no-ads purchase is recorded, then builds
 * and initializes all feature systems. After that, Update runs Execute and Cleanup every frame,
 * while FixedUpdate steps the movement system on its own. GameOver clears every context and shows
 * the game-over screen.
 */
using Core.Events;
using Core.Preferences;
using Core.Variables;
using Entitas;
using Store;
using UnityEngine;

public class GameController : MonoBehaviour
{
    public static GameController Instance;

    private Systems _systems;
    private Contexts _ctx;

    private MoveSystem _moveSystem;

    public BooleanPreference IsMusicMutedPreference;
    public BooleanPreference IsSoundMutedPreference;
    public BooleanPreference NoAdsFulfillmentPreference;
    public StringPreference ThemeNamePreference;
    public BooleanPreference WasTutorialShownPreference;

    public GameEvent MatchStartedEvent;
    public GameEvent TutorialEndedEvent;
    public GameEvent MatchEndedEvent;

    public IntPreference TimeInGamePreference;

    public GameOverScreen GameOverScene;

    private void Start()
    {
        GameController.Instance = this;
        
        if (!NoAdsFulfillmentPreference.GetValue())
        {
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.GameOver);
            ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.GameOver);
        }
        
        _ctx = Contexts.sharedInstance;
        _systems = CreateSystems(_ctx);
        _systems.Initialize();
    }

    private void OnDestroy()
    {
        Instance = null;
    }

    private void Update()
    {
        // Systems run in the order they were added in CreateSystems.
        _systems.Execute();
        _systems.Cleanup();
    }

    private void FixedUpdate()
    {
        _moveSystem.FixedUpdate();
    }

    /// <summary>
    /// Tears down every system, then swaps in an empty Feature so that Update keeps running with no
    /// work to do. It then destroys all entities in every context and resets the contexts.
    /// </summary>
    public void CleanUp()
    {
        _systems.TearDown();
        _systems.DeactivateReactiveSystems();
        _systems.ClearReactiveSystems();
        _systems = new Feature();
        foreach (var context in _ctx.allContexts)
        {
            context.DestroyAllEntities();
        }
        _ctx.Reset();
    }

    public void GameOver()
    {
        CleanUp();
        // The screen's parent object is switched on before OnVisible starts the screen's
        // animation.
        GameOverScene.transform.parent.gameObject.SetActive(true);
        GameOverScene.OnVisible();
    }

    private Systems CreateSystems(Contexts ctx)
    {
        MovementSystems movementSystems = new MovementSystems(ctx);
        // Kept apart so that FixedUpdate can step it at the physics rate while the other systems
        // run once per frame.
        _moveSystem = movementSystems.MoveSystem;
        return new Feature("Systems")
            .Add(new ThemeSystems(ctx))
            .Add(new AudioSystems(ctx))
            .Add(new CollisionSystems(ctx))
            .Add(new StateSystems(ctx))
            .Add(new InputSystems(ctx))
            .Add(movementSystems)
            .Add(new ViewSystems(ctx))
            .Add(new GameSystems(ctx))
            .Add(new EnemySystems(ctx))
            .Add(new BulletSystems(ctx))
            .Add(new BoostSystems(ctx))
            .Add(new TimeSystems(ctx))
            .Add(new TutorialSystems(ctx))
            .Add(new PickupSystems(ctx));
    }
}
