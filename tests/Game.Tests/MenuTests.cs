/*
 * Tests menu pieces, each built alone in a scene: the consent screen and its saved preferences,
 * the menu stack and its closing panel, the scrolling credits and the splash screen. Scenes are
 * built inside EngineHost.LoadScene and advanced with Frames, and touches come from EngineHost.
 * Consent preferences are written to a temp file, which the constructor deletes so every test
 * starts with none saved. Local functions build repeated parts, such as a relaunch or a menu that
 * counts its exit events.
 */
using System.IO;
using ChartboostSDK;
using Core.Events;
using Core.Preferences;
using Core.Sets;
using Gdpr;
using MenuStack;
using SplashScreen;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    private readonly string _prefsFile = Path.Combine(Path.GetTempPath(), "menu-tests-prefs.txt");

    public MenuTests()
    {
        // A file left from an earlier run would already hold accepted consent.
        File.Delete(_prefsFile);
    }

    private static T Add<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    private static BooleanPreference Pref(string key)
    {
        var pref = ScriptableObject.CreateInstance<BooleanPreference>();
        // Key under which the preference is saved; the consent test relies on the same keys across
        // its two launches.
        pref.Key = key;
        return pref;
    }

    [Fact]
    public void ConsentShowsUntilAcceptedAndAcceptingSavesBothPreferences()
    {
        var approved = Pref("IsGdprApproved");
        var targetedAds = Pref("IsTargetedAdsGdprApproved");
        GdprWrapper wrapper = null;
        ChartboostGdpr toggle = null;
        void Launch()
        {
            // Pointing both launches at the same file lets the second one see the first one's
            // saved values.
            EngineHost.UsePrefsFile(_prefsFile);
            EngineHost.LoadScene(() =>
            {
                wrapper = Add<GdprWrapper>("GdprWrapper");
                wrapper.IsGdprApprovedPreference = approved;
                wrapper.IsTargetedAdsGdprApprovedPreference = targetedAds;
                wrapper.Gdpr = new GameObject("Gdpr");
                wrapper.Gdpr.SetActive(false);
                toggle = Add<ChartboostGdpr>("TargetedAdsToggle");
            });
        }

        Launch();
        // Nothing is saved yet, so the wrapper shows the consent object it was given inactive.
        Assert.True(wrapper.Gdpr.activeSelf);
        toggle.OnTargetedAdsToggeledOff();
        Assert.Equal(CBPIDataUseConsent.NoBehavioral, Chartboost.PIDataUseConsent);
        toggle.OnTargetedAdsToggeledOn();
        Assert.Equal(CBPIDataUseConsent.YesBehavioral, Chartboost.PIDataUseConsent);
        wrapper.OnGdprAccepted();
        Assert.True(approved.GetValue());
        Assert.True(targetedAds.GetValue());

        // The app is killed without quitting: the accepted consent was saved already.
        EngineHost.Reset();
        Launch();
        // The relaunch found the saved approval and left the consent hidden.
        Assert.False(wrapper.Gdpr.activeSelf);
        Assert.True(targetedAds.GetValue());
    }

    [Fact]
    public void PanelShowsWhileAMenuIsOpenAndPressingItClosesTheTopOne()
    {
        var stack = ScriptableObject.CreateInstance<GameObjectRuntimeSet>();
        var exits = 0;
        MenuStackWrapper wrapper = null;
        GameObject Menu(string name)
        {
            var item = Add<MenuStackItem>(name);
            item.MenuStack = stack;
            item.OnExitEvent = ScriptableObject.CreateInstance<GameEvent>();
            // Each raised exit event bumps exits, so closing both menus gives 2.
            GameScene.Listen(item.OnExitEvent, () => exits++);
            item.gameObject.SetActive(false);
            return item.gameObject;
        }

        GameObject store = null, settings = null;
        EngineHost.LoadScene(() =>
        {
            wrapper = Add<MenuStackWrapper>("MenuStack");
            wrapper.Panel = new GameObject("Panel");
            wrapper.MenuStack = stack;
            store = Menu("Store");
            settings = Menu("Settings");
        });
        Frames(1);
        Assert.False(wrapper.Panel.activeSelf);

        store.SetActive(true);
        // Settings becomes active last, so it is the top of the stack.
        settings.SetActive(true);
        Frames(1);
        Assert.True(wrapper.Panel.activeSelf);
        wrapper.OnPanelPressed();
        Frames(1);
        Assert.False(settings.activeSelf);
        Assert.True(store.activeSelf);
        Assert.True(wrapper.Panel.activeSelf);
        // The second press closes the store, and with the stack empty the panel hides.
        wrapper.OnPanelPressed();
        Frames(1);
        Assert.False(store.activeSelf);
        Assert.False(wrapper.Panel.activeSelf);
        Assert.Equal(2, exits);
    }

    [Fact]
    public void CreditsScrollAndWrapAndAFlickMovesThemFaster()
    {
        CreditsScroll credits = null;
        RectTransform Text(float y)
        {
            var text = Add<Text>("CreditsText").rectTransform;
            text.anchoredPosition = new Vector2(0, y);
            return text;
        }

        RectTransform first = null, second = null, third = null;
        EngineHost.LoadScene(() =>
        {
            Add<Camera>("Main Camera").gameObject.tag = "MainCamera";
            credits = Add<CreditsScroll>("Credits");
            credits.gameObject.AddComponent<RectTransform>();
            credits.CreditsText1 = (first = Text(0)).gameObject;
            credits.CreditsText2 = (second = Text(-3317)).gameObject;
            credits.CreditsText3 = (third = Text(6630)).gameObject;
        });
        Frames(10);
        // After 10 frames each text has moved up 10, one unit per frame.
        Assert.Equal(10, first.anchoredPosition.y, 3);
        Assert.Equal(-3307, second.anchoredPosition.y, 3);
        // Past the top (2 * 3317) it wraps to the bottom.
        Assert.Equal(-3312, third.anchoredPosition.y, 3);

        // A finger moves from y 300 to 800 over one frame and is then released: an upward flick.
        var finger = EngineHost.BeginTouch(new Vector2(960, 300));
        Frames(1);
        EngineHost.MoveTouch(finger, new Vector2(960, 800));
        Frames(1);
        EngineHost.EndTouch(finger);
        Frames(1);
        // Position at release. The next 5 frames are measured against the unflicked pace of 1 per
        // frame: more than 50 against 5.
        var released = first.anchoredPosition.y;
        Frames(5);
        Assert.True(first.anchoredPosition.y - released > 50, "a flick moves the credits faster than 1 per frame");
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void SplashPulsesThreeTimesThenCompletesWithMusicUnlessMuted(bool muted)
    {
        Scene.IsMusicMuted.SetValue(muted);
        var completed = 0;
        var onComplete = ScriptableObject.CreateInstance<GameEvent>();
        GameScene.Listen(onComplete, () => completed++);
        SplashScreenTextFadeIn splash = null;
        AudioSource music = null;
        EngineHost.LoadScene(() =>
        {
            splash = Add<SplashScreenTextFadeIn>("Splash");
            splash.TextGameObject = new GameObject("Text");
            splash.OnCompleteEvent = onComplete;
            music = splash.gameObject.AddComponent<AudioSource>();
            music.clip = Resources.Load<AudioClip>("splash");
            // The music component reads the muted preference set above.
            splash.gameObject.AddComponent<PlaySplashScreenMusicOnFadeIn>().IsMusicMutedPreference = Scene.IsMusicMuted;
        });
        Frames(1);
        // The music starts in the first frame unless muted.
        Assert.Equal(!muted, music.isPlaying);

        // Three pulses of 3 x 0.34 s, held 1 s, 1 s and 0.7 s: about 5.8 s.
        Frames(330);
        // 330 frames fall short of the sequence and 360 reach it; the event fires exactly once.
        Assert.Equal(0, completed);
        Frames(30);
        Assert.Equal(1, completed);
        // The text ends at scale 1.22 after its last pulse.
        Assert.Equal(1.22f, splash.TextGameObject.transform.localScale.x);
    }
}
