/*
 * Runs the game-over screen in one of three modes picked by the Animation field: entering from a
 * match, going from the screen back into play, or leaving to the main menu. HandleOnVisible
 * prepares each mode; it runs from Start and again from OnVisible. The play-again mode also
 * animates the coin counter and may show Chartboost ads. iTween drives the fades and calls the
 * public FadeUpdate, FadeScoreUpdate and OnScreenAnimationComplete by name. Static fields keep the
 * ad counters and the splash flag across instances of this screen for as long as the app runs.
 */
using System;
using System.Collections;
using Core.Events;
using Core.Preferences;
using Core.Sound;
using Core.Variables;
using JetBrains.Annotations;
using Store;
using UnityEngine;
using UnityEngine.UI;
using Systems = Entitas.Systems;

public class GameOverScreen : MonoBehaviour
{
    private const float FullAlpha = 1f;
    /// <summary>
    /// The score group fades up to this alpha instead of to full opacity.
    /// </summary>
    private const float FullScoreAlpha = 0.843f;
    
    public enum AnimationType {
        FromGameToGameOver,
        FromGameOverToGame,
        FromGameOverToMainMenu
    }
    
    public AnimationType Animation;

    public Image BackgroundImage;
    
    public Image PlayButton;
    
    public GameObject BackToMainMenuButton;

    public Image BackToMainMenu;

    public Text Score;

    public Text ScoreLabel;

    public Image CoinCounterBackground;
    
    public Image CoinCounterCoin;
    
    public Text CoinCounterText;

    public CoinFillAnimation CoinFillAnimation;
    
    public IntPreference CoinCountPreference;
    
    public IntPreference CoinCountAtMatchStartPreference;

    public IntReference LastGameScore;

    public BooleanPreference ShowRewardedVideoPreference;

    public BooleanPreference NoAdsFulfillmentPreference;

    public GameEvent GameOverAnimateInCompletedEvent;
    
    public StringPreference FirstLaunchTime;
    
    /// <summary>
    /// Stays true only until the first main-menu HandleOnVisible; on that first call the screen is
    /// hidden at once instead of fading out.
    /// </summary>
    public static bool IsFromSplashScreen = true;

    /// <summary>
    /// Counts game overs since the last interstitial; ShowAds uses it to decide when the next
    /// interstitial appears.
    /// </summary>
    private static int AdCount = 0;
    
    /// <summary>
    /// Switches the gap between interstitials back and forth between 2 and 3.
    /// </summary>
    private static bool IsOddAdCount = false;

    private static bool RewardedVideoCompleted = false;

    private void Start()
    {
        HandleOnVisible(true);
    }

    private void OnDestroy()
    {
        ChartboostSDK.Chartboost.willDisplayVideo -= WillDisplayVideo;
        ChartboostSDK.Chartboost.didDismissInterstitial -= DidDismissInterstatial;
        ChartboostSDK.Chartboost.didDismissRewardedVideo -= DidDismissRewardedVideo;
        ChartboostSDK.Chartboost.didCompleteRewardedVideo -= OnRewardVideoCompleted;
    }

    public void OnVisible()
    {
        HandleOnVisible();
    }

    /// <summary>
    /// Start passes true, so ads are offered only when OnVisible calls this after a match, not when
    /// the screen first loads.
    /// </summary>
    public void HandleOnVisible(bool isCalledFromStart = false)
    {
        switch (Animation)
        {
            case AnimationType.FromGameOverToGame:
                int countAtMatchStart = CoinCountAtMatchStartPreference.GetValue();
                int coinsCollected = CoinCountPreference.GetValue();
                CoinCounterText.text = countAtMatchStart.ToString();
                // The counter shows the coin count at match start and animates up to the stored
                // coin count plus the last score.
                CoinFillAnimation.Animate(
                    countAtMatchStart,
                    coinsCollected + LastGameScore.Value);
                this.Score.text = LastGameScore.Value.ToString();
                if (!isCalledFromStart)
                {
                    HandleAds();
                }
                break;
            case AnimationType.FromGameToGameOver:
                // Everything starts transparent and the buttons start inactive; AnimateIn later
                // reactivates the buttons and fades everything in.
                UpdateImageAlpha(BackgroundImage, 0f);
                UpdateImageAlpha(PlayButton, 0f);
                UpdateImageAlpha(CoinCounterBackground, 0f);
                UpdateImageAlpha(CoinCounterCoin, 0f);
                UpdateImageAlpha(BackToMainMenu, 0f);
                UpdateTextAlpha(Score, 0f);
                UpdateTextAlpha(ScoreLabel, 0f);
                UpdateTextAlpha(CoinCounterText, 0f);
                    
                PlayButton.gameObject.SetActive(false);
                BackToMainMenu.gameObject.SetActive(false);
                break;
            case AnimationType.FromGameOverToMainMenu:
                if (IsFromSplashScreen)
                {
                    IsFromSplashScreen = false;
                    BackgroundImage.gameObject.SetActive(false);
                    Score.gameObject.SetActive(false);
                    ScoreLabel.gameObject.SetActive(false);
                    PlayButton.gameObject.SetActive(false); 
                    BackToMainMenu.gameObject.SetActive(false);
                    BackToMainMenuButton.SetActive(false);
                    CoinCounterBackground.gameObject.SetActive(false);
                    CoinCounterCoin.gameObject.SetActive(false);
                    CoinCounterText.gameObject.SetActive(false);
                }
                else
                {
                    // The elements are deactivated only once the 0.7-second fade-out has
                    // completed.
                    AnimateOut(() =>
                    {
                        BackgroundImage.gameObject.SetActive(false);
                        Score.gameObject.SetActive(false);
                        ScoreLabel.gameObject.SetActive(false);
                        PlayButton.gameObject.SetActive(false); 
                        BackToMainMenu.gameObject.SetActive(false);
                        BackToMainMenuButton.SetActive(false);
                        CoinCounterBackground.gameObject.SetActive(false);
                        CoinCounterCoin.gameObject.SetActive(false);
                        CoinCounterText.gameObject.SetActive(false);
                    });
                }
                break;
            default:
                // Reached only if Animation holds a value outside the three named modes.
                throw new ArgumentOutOfRangeException();
        }
    }

    private void HandleAds()
    {
        // The stored first launch time must be a DateTime.ToBinary value written in decimal. No
        // ads appear within an hour of it: with a first launch at 9:00, game overs before 10:00
        // return here.
        DateTime firstLaunchTime = DateTime.FromBinary(long.Parse(FirstLaunchTime.GetValue()));
        if (DateTime.Now < firstLaunchTime.AddHours(1))
        {
            return;
        }
        
        // Removing each handler before adding it keeps exactly one subscription on these static
        // events however often this runs; OnDestroy removes them again.
        ChartboostSDK.Chartboost.willDisplayVideo -= WillDisplayVideo;
        ChartboostSDK.Chartboost.willDisplayVideo += WillDisplayVideo;
        ChartboostSDK.Chartboost.didDismissInterstitial -= DidDismissInterstatial;
        ChartboostSDK.Chartboost.didDismissInterstitial += DidDismissInterstatial;
        ShowAds();
    }

    private void ShowAds()
    {
        // AdCount is 0 at the start and 1 right after each interstitial. With the alternating
        // divisor, interstitials land on game overs 3, 6, 8, 11, 13 and so on, with gaps of 3 and
        // 2 in turn. When the no-ads purchase is set, the counter still climbs, but only rewarded
        // videos can appear.
        int nextAdNumber = IsOddAdCount ? 3 : 2;
        if (!NoAdsFulfillmentPreference.GetValue() && AdCount != 0 && AdCount % nextAdNumber == 0)
        {
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.GameOver);
            IsOddAdCount = !IsOddAdCount;
            AdCount = 0;
        }
        else if (ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.GameOver) &&  ShowRewardedVideoPreference.GetValue())
        {
            // When no interstitial is due, a rewarded video is shown only if one is cached for
            // this location and the preference allows it; its dismiss and completion handlers are
            // subscribed after the show call.
            ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.GameOver);
            ChartboostSDK.Chartboost.didDismissRewardedVideo -= DidDismissRewardedVideo;
            ChartboostSDK.Chartboost.didDismissRewardedVideo += DidDismissRewardedVideo;
            ChartboostSDK.Chartboost.didCompleteRewardedVideo -= OnRewardVideoCompleted;
            ChartboostSDK.Chartboost.didCompleteRewardedVideo += OnRewardVideoCompleted;
        }
        // Counts every call, whether or not an ad appeared.
        AdCount++;
    }

    /// <summary>
    /// Mutes the menu music while an ad video plays, and the dismiss handlers below unmute it;
    /// FindObjectOfType looks up the player again on each call.
    /// </summary>
    private void WillDisplayVideo(ChartboostSDK.CBLocation location)
    {
        FindObjectOfType<MenuMusicPlayer>().SetMute(true);
    }
    
    private void DidDismissInterstatial(ChartboostSDK.CBLocation location)
    {
        FindObjectOfType<MenuMusicPlayer>().SetMute(false);
    }

    private void DidDismissRewardedVideo(ChartboostSDK.CBLocation location)
    {
        FindObjectOfType<MenuMusicPlayer>().SetMute(false);
    }

    private void OnRewardVideoCompleted(ChartboostSDK.CBLocation location, int reward)
    {
        // The count is read before AddCoins, so the counter animates from the pre-reward total up
        // by the reward.
        int coins = ItemStorage.Instance.CoinCountPreference.GetValue();
        ItemStorage.Instance.AddCoins(reward);
        CoinFillAnimation.Animate(coins, coins + reward);
    }

    /// <summary>
    /// The buttons are reactivated before the fade, because FromGameToGameOver left them inactive
    /// at alpha 0.
    /// </summary>
    public void AnimateIn()
    {
        PlayButton.gameObject.SetActive(true);
        BackToMainMenu.gameObject.SetActive(true);
        FadeIn(() => {});
        FadeInScore();
    }

    /// <summary>
    /// The main group fades over 0.7 seconds and the score group over 0.5, so onComplete runs after
    /// both are fully transparent.
    /// </summary>
    public void AnimateOut(Action onComplete)
    {
        FadeOut(onComplete);
        FadeOutScore();
    }

    private void FadeIn(Action onComplete)
    {
        Fade(0f, FullAlpha, 0.3f, onComplete);
    }

    private void FadeOut(Action onComplete)
    {
        Fade(FullAlpha, 0f, 0.7f, onComplete);
    }

    /// <summary>
    /// iTween calls FadeUpdate with each tweened value and, at the end, calls
    /// OnScreenAnimationComplete with onComplete passed through oncompleteparams.
    /// </summary>
    private void Fade(float from, float to, float time, Action onComplete)
    {
        Hashtable args = new Hashtable();
        args.Add("from", from);
        args.Add("to", to);
        args.Add("time", time);
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("onupdate", "FadeUpdate");
        args.Add("onupdatetarget", gameObject);
        args.Add("oncomplete", "OnScreenAnimationComplete");
        args.Add("oncompleteparams", onComplete);
        args.Add("oncompletetarget", gameObject);
        iTween.ValueTo(gameObject, args);
    }

    /// <summary>
    /// iTween reaches this method by its name through the oncomplete argument in Fade, so the name
    /// must match.
    /// </summary>
    [UsedImplicitly]
    public void OnScreenAnimationComplete(Action onComplete)
    {
        onComplete();
    }

    private void FadeInScore()
    {
        FadeScore(0f, FullScoreAlpha, 0.3f);
    }

    private void FadeOutScore()
    {
        FadeScore(FullScoreAlpha, 0f, 0.5f);
    }

    private void FadeScore(float from, float to, float time)
    {
        Hashtable args = new Hashtable();
        args.Add("from", from);
        args.Add("to", to);
        args.Add("time", time);
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("onupdate", "FadeScoreUpdate");
        args.Add("onupdatetarget", gameObject);
        iTween.ValueTo(gameObject, args);
    }

    /// <summary>
    /// Main group: the background, the play button and the coin counter parts; the back-to-menu
    /// image fades with the score group instead.
    /// </summary>
    [UsedImplicitly]
    public void FadeUpdate(float value) 
    {
        UpdateImageAlpha(BackgroundImage, value);
        UpdateImageAlpha(PlayButton, value);
        UpdateImageAlpha(CoinCounterBackground, value);
        UpdateImageAlpha(CoinCounterCoin, value);
        UpdateTextAlpha(CoinCounterText, value);
    }

    [UsedImplicitly]
    public void FadeScoreUpdate(float value) 
    {
        UpdateImageAlpha(BackToMainMenu, value);
        UpdateTextAlpha(Score, value);
        UpdateTextAlpha(ScoreLabel, value);
    }

    /// <summary>
    /// Replaces only the alpha and keeps the colour's RGB values.
    /// </summary>
    private void UpdateImageAlpha(Image image, float alpha)
    {
        Color color = image.color;
        color.a = alpha;
        image.color = color;
    }

    private void UpdateTextAlpha(Text text, float alpha)
    {
        Color color = text.color;
        color.a = alpha;
        text.color = color;
    }

    private void FlashScore()
    {
        float offset = 0.07f;
        Hashtable args = new Hashtable();
        args.Add("x", transform.localScale.x + offset);
        args.Add("y", transform.localScale.y + offset);
        args.Add("time", .25f);
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("oncomplete", "FlashScoreCompleted");
        args.Add("oncompleteparams", offset);
        args.Add("oncompletetarget", gameObject);
        iTween.ScaleTo(Score.gameObject, args);
    }

    [UsedImplicitly]
    private void FlashScoreCompleted(float scaleOffset)
    {
        Hashtable args = new Hashtable();
        args.Add("x", transform.localScale.x - scaleOffset);
        args.Add("y", transform.localScale.y - scaleOffset);
        args.Add("time", .25f);
        args.Add("easetype", iTween.EaseType.linear);
        iTween.ScaleTo(Score.gameObject, args);
    }
}
