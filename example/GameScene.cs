/*
 * Builds the game scene in code and owns the assets its objects share. The constructor creates the
 * preference, variable and event assets once. Each Load destroys every object, replaces the shared
 * Contexts and runs Build. Build creates the camera, controllers, theme hooks, boost buttons,
 * hints, score and game-over screen, and hands them those same assets. Events reach scene code
 * through Listen, which wraps a delegate in a Listener. SetUpPhysics is static and separate from
 * loading.
 */
using System;
using Boosts;
using Core.Events;
using Core.Preferences;
using Core.Sound;
using Core.Variables;
using Loading;
using Score;
using Store;
using Theme;
using Theme.Hook;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: the game scene's objects as the Unity scene holds them, wired as the editor would.
/// The preference, variable and event assets outlive a scene load, as assets do.
/// </summary>
public class GameScene
{
    /// <summary>
    /// Each preference asset's Key equals its field name, and the same instance is handed to every
    /// component that uses that setting, so all of them see one value.
    /// </summary>
    public readonly BooleanPreference IsMusicMuted = BoolPref("IsMusicMuted");
    public readonly BooleanPreference IsSoundMuted = BoolPref("IsSoundMuted");
    public readonly BooleanPreference NoAdsFulfillment = BoolPref("NoAdsFulfillment");
    public readonly BooleanPreference WasTutorialShown = BoolPref("WasTutorialShown");
    public readonly BooleanPreference ShowRewardedVideo = BoolPref("ShowRewardedVideo");
    public readonly StringPreference ThemeName = StringPref("ThemeName");
    public readonly StringPreference FirstLaunchTime = StringPref("FirstLaunchTime");
    public readonly IntPreference TimeInGame = IntPref("TimeInGame");
    public readonly IntPreference CoinCount = IntPref("CoinCount");
    public readonly IntPreference CoinCountAtMatchStart = IntPref("CoinCountAtMatchStart");
    /// <summary>
    /// One shared IntVariable: the in-game score wrapper points at it directly, and the game-over
    /// screen and its score wrapper point at it through one IntReference.
    /// </summary>
    public readonly IntVariable LastGameScore = ScriptableObject.CreateInstance<IntVariable>();
    /// <summary>
    /// GameController gets MatchStarted, MatchEnded and TutorialEnded, each boost button gets one
    /// of the three boost events, and GameOverAnimateInCompleted goes to the game-over screen.
    /// </summary>
    public readonly GameEvent MatchStarted = ScriptableObject.CreateInstance<GameEvent>();
    public readonly GameEvent MatchEnded = ScriptableObject.CreateInstance<GameEvent>();
    public readonly GameEvent TutorialEnded = ScriptableObject.CreateInstance<GameEvent>();
    public readonly GameEvent GameOverAnimateInCompleted = ScriptableObject.CreateInstance<GameEvent>();
    public readonly GameEvent ShieldBoostEvent = ScriptableObject.CreateInstance<GameEvent>();
    public readonly GameEvent BulletBoostEvent = ScriptableObject.CreateInstance<GameEvent>();
    public readonly GameEvent LightningBoostEvent = ScriptableObject.CreateInstance<GameEvent>();

    public GameController GameController;
    public ItemStorage ItemStorage;
    public MenuMusicPlayer MenuMusicPlayer;
    public GameOverScreen GameOverScreen;
    public LoadingWrapper LoadingWrapper;
    public BoostButtonView[] BoostButtons;

    /// <summary>Set when TutorialEndedEvent asks for the scene to be loaded again.</summary>
    public bool ReloadRequested;

    public GameScene()
    {
        // Defaults are set once, before Load lets any component read these two preferences.
        ThemeName.DefaultValue = "Default";
        FirstLaunchTime.DefaultValue = "0";
        // Registered in the constructor, so it is added once per GameScene rather than on each
        // Load. It only raises the flag; Program checks ReloadRequested after each frame and calls
        // Load itself.
        Listen(TutorialEnded, () => ReloadRequested = true);
    }

    /// <summary>
    /// Names the physics layers and keeps the pairs apart that the project's physics settings keep apart.
    /// </summary>
    public static void SetUpPhysics()
    {
        // After these calls players still hit enemies and bullets still hit enemies. Bullets pass
        // through the player and through each other, and enemies pass through each other.
        int player = EngineHost.DefineLayer("Player");
        int enemy = EngineHost.DefineLayer("Enemy");
        int bullet = EngineHost.DefineLayer("Bullet");
        Physics2D.IgnoreLayerCollision(player, bullet);
        Physics2D.IgnoreLayerCollision(enemy, enemy);
        Physics2D.IgnoreLayerCollision(bullet, bullet);
        // Pickups stay on the Default layer and spawn where enemies spawn.
        Physics2D.IgnoreLayerCollision(enemy, EngineHost.DefineLayer("Default"));
    }

    /// <summary>
    /// Loads the scene (again): the old objects go, the contexts start empty, then the new objects wake.
    /// </summary>
    public void Load()
    {
        // Cleared first so a request left by the scene being replaced does not cause a second
        // reload on the next frame.
        ReloadRequested = false;
        // Every previous object is gone before Contexts.sharedInstance is swapped for empty
        // contexts, so the new components start with no entities.
        EngineHost.DestroyAllObjects();
        Contexts.sharedInstance = new Contexts();
        // LoadingWrapper is assigned inside Build, so the call after the step relies on Build
        // having run by the time LoadScene returns.
        EngineHost.LoadScene(Build);
        // The loading animation ends on its first frame.
        EngineHost.Step();
        LoadingWrapper.OnAnimationCompleted();
    }

    private void Build()
    {
        // The MainCamera tag is what Unity's Camera.main looks for; ShakeBehaviour sits on the
        // same object.
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<ShakeBehaviour>();

        Add<ThemeController>("ThemeController");
        ItemStorage = Add<ItemStorage>("ItemStorage");
        // ItemStorage shares both coin preferences with the game-over screen, and its
        // OnMatchStarted runs on every MatchStarted raise.
        ItemStorage.CoinCountPreference = CoinCount;
        ItemStorage.CoinCountAtMatchStartPreference = CoinCountAtMatchStart;
        Listen(MatchStarted, ItemStorage.OnMatchStarted);
        Add<NoAdsProvider>("NoAdsProvider").NoAdsFulfillmentPreference = NoAdsFulfillment;
        MenuMusicPlayer = Add<MenuMusicPlayer>("MenuMusicPlayer");
        LoadingWrapper = Add<LoadingWrapper>("Loading");

        // Each hook gets its SpriteRenderer on a separate root object, not on the hook's own
        // object.
        Add<BackgroundHook>("Background").SpriteRenderer = new GameObject("BackgroundSprite").AddComponent<SpriteRenderer>();
        Add<SecondBackgroundHook>("SecondBackground").SpriteRenderer = new GameObject("SecondBackgroundSprite").AddComponent<SpriteRenderer>();
        Add<ForegroundHook>("Foreground").SpriteRenderer = new GameObject("ForegroundSprite").AddComponent<SpriteRenderer>();

        var curves = Add<Curves>("Curves");
        curves.Curve1 = new GameObject("Curve1");
        curves.Curve2 = new GameObject("Curve2");
        curves.Curve3 = new GameObject("Curve3");

        // No field keeps the Boosts, BulletCounter and Lightning objects, so after Build their
        // tags and names are all that identify them.
        var boosts = new GameObject("Boosts") { tag = "Boosts" };
        // One TriggerBoostOnEvent serves all three buttons; BoostButton routes each boost event to
        // its matching handler.
        var trigger = boosts.AddComponent<TriggerBoostOnEvent>();
        // The order is Shield, Bullet, Lightning. Program's click command searches this array by
        // Type name, so a type missing here cannot be clicked.
        BoostButtons = new[]
        {
            BoostButton(boosts, PickupComponent.PickupType.Shield, ShieldBoostEvent, trigger.OnShieldBoostEventRaised),
            BoostButton(boosts, PickupComponent.PickupType.Bullet, BulletBoostEvent, trigger.OnBulletBoostEventRaised),
            BoostButton(boosts, PickupComponent.PickupType.Lightning, LightningBoostEvent, trigger.OnLightningBoostEventRaised)
        };

        var bulletCounter = new GameObject("BulletCounter") { tag = "BulletCounter" };
        bulletCounter.AddComponent<ProgressBar>().Fill = new GameObject("Fill").AddComponent<Image>();
        var lightning = new GameObject("Lightning") { tag = "Lightning" };
        lightning.AddComponent<SpriteRenderer>();
        lightning.AddComponent<LightningBoostView>();

        var tutorial = Add<TutorialController>("Tutorial");
        tutorial.Jump1 = Hint("Jump1");
        tutorial.Jump2 = Hint("Jump2");
        tutorial.Shoot1 = Hint("Shoot1");
        tutorial.Shoot2 = Hint("Shoot2");
        tutorial.WarningSatellite = Hint("WarningSatellite");

        var score = Add<GameScoreWrapper>("Score");
        // The Text lives on the Score object itself and is also given to GameScoreTextHook, so
        // both components write one label.
        score.ScoreText = score.gameObject.AddComponent<Text>();
        score.ScoreImage = new GameObject("ScoreImage").AddComponent<Image>();
        score.LastGameScore = LastGameScore;
        score.gameObject.AddComponent<GameScoreTextHook>().ScoreText = score.ScoreText;

        var explosion = Add<ExplosionAnimation>("Explosion");
        explosion.Background = new GameObject("ExplosionBackground", typeof(Image));
        explosion.Foreground = new GameObject("ExplosionForeground", typeof(Image));
        Listen(MatchEnded, explosion.Animate);

        // The game-over screen is built before GameController, which is handed it as
        // GameOverScene.
        BuildGameOverScreen();

        GameController = Add<GameController>("GameController");
        GameController.IsMusicMutedPreference = IsMusicMuted;
        GameController.IsSoundMutedPreference = IsSoundMuted;
        GameController.NoAdsFulfillmentPreference = NoAdsFulfillment;
        GameController.ThemeNamePreference = ThemeName;
        GameController.WasTutorialShownPreference = WasTutorialShown;
        GameController.MatchStartedEvent = MatchStarted;
        GameController.TutorialEndedEvent = TutorialEnded;
        GameController.MatchEndedEvent = MatchEnded;
        GameController.TimeInGamePreference = TimeInGame;
        GameController.GameOverScene = GameOverScreen;
    }

    private void BuildGameOverScreen()
    {
        var canvas = new GameObject("GameOverCanvas");
        var screen = new GameObject("GameOverScreen");
        screen.transform.SetParent(canvas.transform);
        GameOverScreen = screen.AddComponent<GameOverScreen>();
        // The screen and all its parts are children under GameOverCanvas.
        GameOverScreen.Animation = GameOverScreen.AnimationType.FromGameOverToGame;
        GameOverScreen.BackgroundImage = Child<Image>(screen, "Background");
        GameOverScreen.PlayButton = Child<Image>(screen, "PlayButton");
        GameOverScreen.BackToMainMenuButton = Child<Image>(screen, "BackToMainMenuButton").gameObject;
        GameOverScreen.BackToMainMenu = Child<Image>(screen, "BackToMainMenu");
        GameOverScreen.Score = Child<Text>(screen, "Score");
        GameOverScreen.ScoreLabel = Child<Text>(screen, "ScoreLabel");
        GameOverScreen.CoinCounterBackground = Child<Image>(screen, "CoinCounterBackground");
        GameOverScreen.CoinCounterCoin = Child<Image>(screen, "CoinCounterCoin");
        GameOverScreen.CoinCounterText = Child<Text>(screen, "CoinCounterText");
        // CoinFill reuses the counter's Text and coin Image from GameOverScreen instead of having
        // its own.
        var coinFill = Child<CoinFillAnimation>(screen, "CoinFill");
        coinFill.CountText = GameOverScreen.CoinCounterText;
        coinFill.CoinImage = GameOverScreen.CoinCounterCoin;
        GameOverScreen.CoinFillAnimation = coinFill;
        GameOverScreen.CoinCountPreference = CoinCount;
        GameOverScreen.CoinCountAtMatchStartPreference = CoinCountAtMatchStart;
        // One IntReference wraps the shared LastGameScore; the score wrapper below is given this
        // same reference.
        GameOverScreen.LastGameScore = new IntReference { Variable = LastGameScore };
        GameOverScreen.ShowRewardedVideoPreference = ShowRewardedVideo;
        GameOverScreen.NoAdsFulfillmentPreference = NoAdsFulfillment;
        GameOverScreen.GameOverAnimateInCompletedEvent = GameOverAnimateInCompleted;
        GameOverScreen.FirstLaunchTime = FirstLaunchTime;

        var scoreWrapper = Child<GameOverScoreWrapper>(screen, "GameOverScore");
        scoreWrapper.ScoreText = GameOverScreen.Score;
        scoreWrapper.LastGameScore = GameOverScreen.LastGameScore;
        scoreWrapper.TimeInGamePreference = TimeInGame;
        // The canvas is hidden only after every child exists, so the whole game-over screen starts
        // inactive.
        canvas.SetActive(false);
    }

    /// <summary>
    /// Names the button from the enum; for example, PickupType.Shield gives "ShieldBoost". It also
    /// subscribes onRaised to triggerEvent, so raising that event reaches the matching
    /// TriggerBoostOnEvent handler.
    /// </summary>
    private static BoostButtonView BoostButton(GameObject parent, PickupComponent.PickupType type, GameEvent triggerEvent, Action onRaised)
    {
        var button = Child<BoostButtonView>(parent, type + "Boost");
        button.gameObject.AddComponent<Image>();
        button.gameObject.AddComponent<Core.UI.AeroButton>();
        button.Type = type;
        button.TriggerEvent = triggerEvent;
        button.ItemCountText = Child<Text>(button.gameObject, "Count");
        Listen(triggerEvent, onRaised);
        return button;
    }

    /// <summary>
    /// Hints start inactive, so they stay hidden until something activates them.
    /// </summary>
    private static GameObject Hint(string name)
    {
        var hint = new GameObject(name);
        hint.AddComponent<SpriteRenderer>();
        hint.SetActive(false);
        return hint;
    }

    private static T Add<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>
    /// Like Add, but the new object is parented under parent's transform.
    /// </summary>
    private static T Child<T>(GameObject parent, string name) where T : Component
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child.AddComponent<T>();
    }

    /// <summary>
    /// The three preference helpers differ only in the preference type they create.
    /// </summary>
    private static BooleanPreference BoolPref(string key)
    {
        var pref = ScriptableObject.CreateInstance<BooleanPreference>();
        pref.Key = key;
        return pref;
    }

    private static IntPreference IntPref(string key)
    {
        var pref = ScriptableObject.CreateInstance<IntPreference>();
        pref.Key = key;
        return pref;
    }

    private static StringPreference StringPref(string key)
    {
        var pref = ScriptableObject.CreateInstance<StringPreference>();
        pref.Key = key;
        return pref;
    }

    /// <summary>
    /// Each call wraps the delegate in a new Listener before registering it.
    /// </summary>
    public static void Listen(GameEvent gameEvent, Action onRaised)
    {
        gameEvent.RegisterListener(new Listener(onRaised));
    }

    /// <summary>What a GameEventListener in the scene does: runs its response when the event is raised.</summary>
    private class Listener : IGameEventListener
    {
        private readonly Action _response;

        public Listener(Action response)
        {
            _response = response;
        }

        public void OnEventRaised()
        {
            _response();
        }
    }
}
