/*
 * Counts a UI text from one coin total to another over 1.2 s while pulsing the coin image's scale
 * up to 1.12 and back. iTween.ValueTo drives both tweens and calls the public handlers below by
 * name on this GameObject. Animate starts the count and the pulses at the same time, so they run
 * in parallel.
 */
using System;
using System.Collections;
using JetBrains.Annotations;
using UnityEngine;

public class CoinFillAnimation : MonoBehaviour
{
  private const float AnimationTime = 1.2f;

  public UnityEngine.UI.Text CountText;
  public UnityEngine.UI.Image CoinImage;

  private readonly Vector3 _startScale = new Vector3(1, 1, 1);
  private readonly Vector3 _endScale = new Vector3(1.12f, 1.12f, 1);

  public void Animate(int coinStart, int coinEnd)
  {
    AnimateCount(coinStart, coinEnd);
    // Two pulses of 0.3 s up and 0.3 s down each take 1.2 s in total, the same as AnimationTime.
    PingPongCoin(() => { PingPongCoin(() => { }); });
  }

  private void AnimateCount(int coinStart, int coinEnd)
  {
    Hashtable args = new Hashtable
    {
      {"from", coinStart},
      {"to", coinEnd},
      {"time", AnimationTime},
      {"onupdate", "OnCountUpdate"},
      {"onupdatetarget", gameObject}
    };

    iTween.ValueTo(gameObject, args);
  }

  private void PingPongCoin(Action onComplete)
  {
    AnimateCoin(_startScale, _endScale, () => { AnimateCoin(_endScale, _startScale, onComplete); });
  }

  private void AnimateCoin(Vector3 from, Vector3 to, Action onComplete)
  {
    Hashtable args = new Hashtable
    {
      {"from", from},
      {"to", to},
      {"time", 0.3f},
      {"onupdate", "OnCoinUpdate"},
      {"onupdatetarget", gameObject},
      {"oncomplete", "OnCoinComplete"},
      {"oncompletetarget", gameObject},
      {"oncompleteparams", onComplete}
    };
    iTween.ValueTo(gameObject, args);
  }

  [UsedImplicitly]
  public void OnCountUpdate(float count)
  {
    // Rounds the tweened value up, so 10.2 is shown as 11.
    CountText.text = Mathf.CeilToInt(count).ToString();
  }

  [UsedImplicitly]
  public void OnCoinUpdate(Vector3 value)
  {
    CoinImage.rectTransform.localScale = value;
  }

  [UsedImplicitly]
  public void OnCoinComplete(Action onComplete)
  {
    // Receives the delegate given as oncompleteparams, which starts the next scale tween or the
    // empty final step.
    onComplete();
  }
}
