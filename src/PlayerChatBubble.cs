/*
 * Builds a hidden child sprite object in Awake. AnimateIntro or AnimateEnding then loads the
 * matching sprite, shows the child and runs PulseAnimation.Pulse on it, passing onComplete and
 * HoldTime through.
 */
using System;
using Core.Extensions;
using UnityEngine;

/// <summary>
/// The player's speech bubble of the tutorial intro and ending; it builds its own child object.
/// </summary>
public class PlayerChatBubble : MonoBehaviour
{
    private const float HoldTime = 2.5f;

    private GameObject _bubble;
    private SpriteRenderer _spriteRenderer;

    /// <summary>
    /// This must run before either Animate call, since it creates the child and the renderer those
    /// calls use.
    /// </summary>
    private void Awake()
    {
        _bubble = new GameObject("ChatBubble");
        _bubble.transform.SetParent(transform);
        _bubble.transform.localPosition = new Vector3(1.5f, 1.5f, 0);
        _spriteRenderer = _bubble.AddComponent<SpriteRenderer>();
        _bubble.SetActive(false);
    }

    public void AnimateIntro(Action onComplete)
    {
        Animate("Tutorial/chat-bubble-intro", onComplete);
    }

    public void AnimateEnding(Action onComplete)
    {
        Animate("Tutorial/chat-bubble-ending", onComplete);
    }

    public void Hide()
    {
        // This only deactivates the child; a pulse coroutine already started on this component
        // keeps running.
        _bubble.SetActive(false);
    }

    private void Animate(string spriteName, Action onComplete)
    {
        _spriteRenderer.sprite = PathUtils.LoadSprite(spriteName);
        _bubble.SetActive(true);
        StartCoroutine(PulseAnimation.Pulse(_bubble, 0, 1.2f, 0.95f, 1, 0.15f, onComplete, HoldTime));
    }
}
