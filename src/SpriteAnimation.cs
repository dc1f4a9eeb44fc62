using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Steps through the frames of a sprite sheet under Resources, frameDelay seconds each, for the
/// given number of loops, then calls onComplete.
/// </summary>
public class SpriteAnimation : MonoBehaviour
{
    public void Init(string file, int loops, float frameDelay, Action onComplete)
    {
        Sprite[] frames = Resources.LoadAll<Sprite>(file);
        StartCoroutine(Animate(frames, loops, frameDelay, onComplete));
    }

    private IEnumerator Animate(Sprite[] frames, int loops, float frameDelay, Action onComplete)
    {
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        for (var loop = 0; loop < loops; loop++)
        {
            foreach (Sprite frame in frames)
            {
                spriteRenderer.sprite = frame;
                yield return new WaitForSeconds(frameDelay);
            }
        }

        onComplete();
    }
}
