/*
 * At start, runs three chained pulse animations on the splash text and raises a completion event
 * after the last one.
 */
using System.Collections;
using Core.Events;
using UnityEngine;

namespace SplashScreen
{
    public class SplashScreenTextFadeIn : MonoBehaviour
    {
        public GameObject TextGameObject;
        public GameEvent OnCompleteEvent;

        private void Start()
        {
            StartCoroutine(TextAnimation());
        }

        private IEnumerator TextAnimation()
        {
            // Each step's callback starts the next, so the steps run one after another and only
            // the final callback raises the event. The outer yield waits on the first coroutine
            // alone, not on the nested ones.
            yield return StartCoroutine(PulseAnimation.Pulse(TextGameObject, 0, 1.2f, 1.05f, 1, 0.34f, () =>
            {
                StartCoroutine(PulseAnimation.Pulse(TextGameObject, 1, 1.1f, 1.0f, 1.1f, 0.34f, () =>
                {
                    StartCoroutine(PulseAnimation.Pulse(TextGameObject, 1.1f, 1.2f, 1.21f, 1.22f, 0.34f,
                        () => { OnCompleteEvent.Raise(); },
                        0.7f));
                }, 1f));
            }, 1f));
        }
    }
}
