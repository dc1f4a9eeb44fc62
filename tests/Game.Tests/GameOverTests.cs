/*
 * Drives the game-over flow through the scene: a match is started and ended, then the screen's
 * ads, rewards, scores and animations are checked. The constructor wipes the ad SDK's static
 * events and caches and the screen's static ad counters, because they outlive each test instance.
 * Ad tests read ShownLocation and IsShownAdRewarded after each game over and call CloseAd to end
 * the ad; closing is also when rewards are paid and the menu music is unmuted. LoadScreen builds a
 * lone screen by reflection to test its two animation roles.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameOverTests : SceneTest
{
    public GameOverTests()
    {
        // The ad SDK and the screen's ad counters are static: start each test from a fresh session.
        foreach (var name in new[] { "willDisplayVideo", "didDismissInterstitial", "didDismissRewardedVideo", "didCompleteRewardedVideo" })
        {
            // Each named static field of the SDK is set to null, so no event handler left by an
            // earlier test's screens remains.
            typeof(Chartboost).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        Chartboost.CloseAd();
        Chartboost.CachedInterstitials.Clear();
        Chartboost.CachedRewardedVideos.Clear();
        typeof(GameOverScreen).GetField("AdCount", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        typeof(GameOverScreen).GetField("IsOddAdCount", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
    }

    /// <summary>A match that ends as the explosion ends it, with the game-over screen's first frame.</summary>
    private void GameOver(int matchFrames = 1)
    {
        StartMatch();
        Frames(matchFrames);
        // Ends the match directly; the following frame gives the screen its first update.
        Scene.GameController.GameOver();
        Frames(1);
    }

    private AudioSource MenuMusic => Scene.MenuMusicPlayer.GetComponent<AudioSource>();

    [Fact]
    public void RewardedVideoAddsItsRewardToTheCoins()
    {
        Scene.ShowRewardedVideo.SetValue(true);
        Chartboost.RewardedVideoReward = 50;
        GameOver();
        Assert.True(Chartboost.IsShownAdRewarded);
        Assert.True(MenuMusic.mute);
        // Coins are read while the video is still open, so the 50 must arrive with CloseAd, not
        // when the video is shown.
        int coins = Scene.CoinCount.GetValue();
        Chartboost.CloseAd();
        Assert.Equal(coins + 50, Scene.CoinCount.GetValue());
        Assert.False(MenuMusic.mute);
    }

    [Fact]
    public void ScoreIsAddedToTotalTimeAndCoinsAndReportedToBothLeaderboards()
    {
        Scene.TimeInGame.SetValue(100);
        Scene.CoinCount.SetValue(10);
        // 125 frames make a score of 2, so time goes from 100 to 102, coins go from 10 to 12, and
        // both leaderboards get the new values.
        GameOver(125);
        Assert.Equal(2, Scene.LastGameScore.GetValue());
        Assert.Equal(102, Scene.TimeInGame.GetValue());
        Assert.Equal(12, Scene.CoinCount.GetValue());
        Assert.Equal(new[]
        {
            new KeyValuePair<string, long>("BEST_SCORE_LEADERBOARD_ID", 2),
            new KeyValuePair<string, long>("BEST_TIME_LEADERBOARD_ID", 102)
        }, Social.ReportedScores);
    }

    [Fact]
    public void InterstitialsComeAtEverySecondThenThirdEligibleGameOverAndMuteTheMenuMusicUntilClosed()
    {
        var shown = new List<int>();
        for (var i = 1; i <= 8; i++)
        {
            GameOver();
            if (Chartboost.ShownLocation != null)
            {
                shown.Add(i);
                Assert.Same(CBLocation.GameOver, Chartboost.ShownLocation);
                Assert.False(Chartboost.IsShownAdRewarded);
                Assert.True(MenuMusic.mute);
            }

            // Called every time, even when nothing was shown, so the loop also checks that the
            // music is unmuted after each game over.
            Chartboost.CloseAd();
            Assert.False(MenuMusic.mute);
        }

        // Of eight game overs in a row, only the 3rd, 6th and 8th show an interstitial.
        Assert.Equal(new[] { 3, 6, 8 }, shown);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void NoAdsInTheFirstHourOrWithNoAdsBought(bool firstHour)
    {
        if (firstHour)
        {
            // A launch time of now, in the binary form the preference keeps, puts the session
            // inside its first hour. The rewarded video is also asked for, to show that it is held
            // back too.
            Scene.FirstLaunchTime.SetValue(DateTime.Now.ToBinary().ToString());
            Scene.ShowRewardedVideo.SetValue(true);
        }
        else
        {
            Scene.NoAdsFulfillment.SetValue(true);
        }

        // Three game overs reach the 3rd, where an interstitial would otherwise come.
        for (var i = 0; i < 3; i++)
        {
            GameOver();
            Assert.Null(Chartboost.ShownLocation);
        }
    }

    [Fact]
    public void RewardedVideoInALaterMatchPaysItsRewardOnce()
    {
        Scene.ShowRewardedVideo.SetValue(true);
        Chartboost.RewardedVideoReward = 50;
        GameOver();
        Chartboost.CloseAd();
        GameOver();
        int coins = Scene.CoinCount.GetValue();
        Chartboost.CloseAd();
        // Only 50 is added; if the first game over's reward fired again on this close, the total
        // would be 100.
        Assert.Equal(coins + 50, Scene.CoinCount.GetValue());
    }

    /// <summary>A game-over screen of the given role alone in a scene, its images and texts wired.</summary>
    private static GameOverScreen LoadScreen(GameOverScreen.AnimationType animation)
    {
        GameOverScreen screen = null;
        EngineHost.LoadScene(() =>
        {
            screen = new GameObject("GameOverScreen").AddComponent<GameOverScreen>();
            screen.Animation = animation;
            // Every public Image or Text field gets a new object of its own type, so each of those
            // fields holds an object before the screen's first frame.
            foreach (var field in typeof(GameOverScreen).GetFields())
            {
                if (field.FieldType == typeof(Image) || field.FieldType == typeof(Text))
                {
                    field.SetValue(screen, new GameObject(field.Name).AddComponent(field.FieldType));
                }
            }

            screen.BackToMainMenuButton = new GameObject("BackToMainMenuButton");
        });
        // One frame runs the new screen before it is returned and checked.
        Frames(1);
        return screen;
    }

    [Fact]
    public void GameOverStartsTransparentAndAnimatesIn()
    {
        var screen = LoadScreen(GameOverScreen.AnimationType.FromGameToGameOver);
        Assert.Equal(0f, screen.BackgroundImage.color.a);
        Assert.False(screen.PlayButton.gameObject.activeSelf);
        screen.AnimateIn();
        // After 20 frames the fade-in has finished: the background is opaque and the score's alpha
        // has reached 0.843.
        Frames(20);
        Assert.True(screen.PlayButton.gameObject.activeSelf);
        Assert.Equal(1f, screen.BackgroundImage.color.a);
        Assert.Equal(0.843f, screen.Score.color.a, 3);
    }

    [Fact]
    public void MainMenuHidesTheScreenAtOnceAfterTheSplashThenByFadingOut()
    {
        GameOverScreen.IsFromSplashScreen = true;
        // With the splash flag set, the background is hidden as soon as the screen has loaded.
        Assert.False(LoadScreen(GameOverScreen.AnimationType.FromGameOverToMainMenu).BackgroundImage.gameObject.activeSelf);
        EngineHost.DestroyAllObjects();
        // The flag is not set again for this second screen, which fades instead: it is half-way
        // after 20 frames and hidden, with its menu button, 25 frames later.
        var screen = LoadScreen(GameOverScreen.AnimationType.FromGameOverToMainMenu);
        Frames(20);
        Assert.InRange(screen.BackgroundImage.color.a, 0.4f, 0.6f);
        Frames(25);
        Assert.False(screen.BackgroundImage.gameObject.activeSelf);
        Assert.False(screen.BackToMainMenuButton.activeSelf);
    }
}
