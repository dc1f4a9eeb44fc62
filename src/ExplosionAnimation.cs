/*
 * Plays the explosion that ends a match, then hands over to the game-over flow. Animate starts a
 * sound, fades the background image in and scales the foreground in two stages. iTween calls back
 * into the public methods by name, and those callbacks chain the stages together. When the second
 * scale stage finishes, the game controller's GameOver runs first, and then both images fade out
 * together.
 */
using System.Collections;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

public class ExplosionAnimation : MonoBehaviour
{
    /// <summary>
    /// Read when the component is constructed, so the shared contexts must exist by then.
    /// </summary>
    private readonly AudioContext _audioCtx = Contexts.sharedInstance.audio;
    
    private bool _isGameOverAnimationStarted;
    private Image _backgroundImage;
    private Image _foregroundImage;

    private AsyncOperation _scene;
    
    public GameObject Background;
    public GameObject Foreground;

    /// <summary>
    /// Images are cached here; Animate must not run before Start, because the alpha callbacks use
    /// these images.
    /// </summary>
    private void Start()
    {
        _backgroundImage = Background.GetComponent<Image>();
        _foregroundImage = Foreground.GetComponent<Image>();
    }
    
    public void Animate()
    {
        StartCoroutine(PlaySound());
        FadeIn();
        ScaleIn();
    }

    private void FadeIn()
    {
        Hashtable args = new Hashtable();
        args.Add("from", 0f);
        args.Add("to", 0.8f);
        args.Add("time", 0.4f);
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("onupdate", "UpdateBackgroundAlpha");
        args.Add("onupdatetarget", gameObject);
        iTween.ValueTo(Background, args);
    }

    /// <summary>
    /// iTween update callback: copies the tweened value into the background image's alpha and
    /// leaves its colour channels unchanged.
    /// </summary>
    [UsedImplicitly]
    public void UpdateBackgroundAlpha(float value)
    {
        Color color = _backgroundImage.color;
        color.a = value;
        _backgroundImage.color = color;
    }
    
    [UsedImplicitly]
    public void UpdateForegroundAlpha(float value)
    {
        Color color = _foregroundImage.color;
        color.a = value;
        _foregroundImage.color = color;

        // The flag makes FadeInGameOver run once, on the first fade-out step at or below 0.9;
        // nothing here resets it, so later animations on this component skip that call.
        if (value <= 0.9f && !_isGameOverAnimationStarted)
        {
            _isGameOverAnimationStarted = true;
            FadeInGameOver();
        }
    }

    private void ScaleIn()
    {
        Hashtable args = new Hashtable();
        args.Add("x", 0.6f);
        args.Add("y", 0.6f);
        args.Add("time", 0.4f);
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("oncomplete", "OnScaleInComplete");
        args.Add("oncompletetarget", gameObject);
        iTween.ScaleTo(Foreground, args);
    }

    /// <summary>
    /// Second scale stage, started by the first stage's completion callback: the foreground scales
    /// from 0.6 up to 0.9 over 1.6 seconds, easing out.
    /// </summary>
    [UsedImplicitly]
    public void OnScaleInComplete()
    {
        Hashtable args = new Hashtable();
        args.Add("x", 0.9f);
        args.Add("y", 0.9f);
        args.Add("time", 1.6f);
        args.Add("easetype", iTween.EaseType.easeOutQuart);
        args.Add("oncomplete", "OnFinalScaleComplete");
        args.Add("oncompletetarget", gameObject);
        iTween.ScaleTo(Foreground, args);
    }

    /// <summary>
    /// GameOver runs before the fades start, and the fades begin from the fixed values 0.8 and 1,
    /// not from the images' current alphas.
    /// </summary>
    [UsedImplicitly]
    public void OnFinalScaleComplete()
    {
        GameController.Instance.GameOver();
        FadeOutBackground();
        FadeOutForeground();
    }

    private void FadeOutBackground()
    {
        Hashtable args = new Hashtable();
        args.Add("from", 0.8f);
        args.Add("to", 0f);
        args.Add("time", 0.2f);
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("onupdate", "UpdateBackgroundAlpha");
        args.Add("onupdatetarget", gameObject);
        iTween.ValueTo(Background, args);
    }

    private void FadeOutForeground()
    {
        Hashtable args = new Hashtable();
        args.Add("from", 1f);
        args.Add("to", 0f);
        args.Add("time", 0.2f);
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("onupdate", "UpdateForegroundAlpha");
        args.Add("onupdatetarget", gameObject);
        iTween.ValueTo(Foreground, args);
    }

    [UsedImplicitly]
    public void FadeInGameOver()
    {
    }

    private IEnumerator PlaySound()
    {
        yield return new WaitForSeconds(0f);
        
        _audioCtx.CreateEntity()
            .AddSound("retro-explosion", false, 1f, 1f);
    }
}
