/*
 * Makes the sibling SpriteRenderer blink three times by fading its alpha from 1 to 0 and back with
 * iTween. Each fade is chained to the next through iTween's by-name callbacks. Animate uses
 * _isRunning to refuse overlapping runs, and it calls the optional callback after the third blink.
 */
using System;
using System.Collections;
using Core.Extensions;
using JetBrains.Annotations;
using UnityEngine;

public class BlinkAnimation : MonoBehaviour
{
  private SpriteRenderer _spriteRenderer;
  /// <summary>
  /// Stays set for the whole three-blink chain, so a call made during a run is ignored and its
  /// onComplete is never invoked.
  /// </summary>
  private bool _isRunning;

  private void Start()
  {
    _spriteRenderer = GetComponent<SpriteRenderer>();
  }

  public void Animate([CanBeNull] Action onComplete)
  {
    if (_isRunning)
    {
      return;
    }

    _isRunning = true;

    BlinkOnce(() =>
    {
      BlinkOnce(() =>
      {
        BlinkOnce(() =>
        {
          _isRunning = false;
          onComplete?.Invoke();
        });
      });
    });
  }

  public void BlinkOnce(Action onComplete)
  {
    // Each fade lasts 0.15 s, so one blink takes 0.3 s and a full Animate takes about 0.9 s.
    FadeAlpha(1, 0, () => { FadeAlpha(0, 1, onComplete); });
  }

  [UsedImplicitly]
  public void UpdateAlpha(float value)
  {
    // Skips updates that arrive while Start has not yet cached a renderer.
    if (_spriteRenderer != null)
    {
      _spriteRenderer.UpdateColorAlpha(value);
    }
  }

  [UsedImplicitly]
  public void OnFadeComplete(Action onComplete)
  {
    // iTween calls this by name and passes the oncompleteparams delegate back, which continues the
    // chain.
    onComplete();
  }

  private void FadeAlpha(float from, float to, Action onComplete)
  {
    Hashtable args = new Hashtable
    {
      {"from", from},
      {"to", to},
      {"time", 0.15f},
      {"onupdate", "UpdateAlpha"},
      {"onupdatetarget", gameObject},
      {"oncomplete", "OnFadeComplete"},
      {"oncompletetarget", gameObject},
      {"oncompleteparams", onComplete}
    };
    iTween.ValueTo(gameObject, args);
  }
}
