using System;
using System.Collections;
using UnityEngine;

public static class PulseAnimation
{
    /// <summary>
    /// Scales the target uniformly from → peak → settle → to, each step taking stepTime seconds,
    /// then waits holdTime seconds and calls onComplete.
    /// </summary>
    public static IEnumerator Pulse(GameObject target, float from, float peak, float settle, float to,
        float stepTime, Action onComplete, float holdTime)
    {
        var scales = new[] {from, peak, settle, to};

        for (var i = 1; i < scales.Length; i++)
        {
            for (var t = 0f; t < stepTime; t += Time.deltaTime)
            {
                var scale = Mathf.Lerp(scales[i - 1], scales[i], t / stepTime);
                target.transform.localScale = new Vector3(scale, scale, 1);
                yield return null;
            }
        }

        target.transform.localScale = new Vector3(to, to, 1);
        yield return new WaitForSeconds(holdTime);
        onComplete();
    }
}
