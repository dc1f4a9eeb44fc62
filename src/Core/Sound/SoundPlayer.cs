using System;
using System.Collections;
using UnityEngine;

namespace Core.Sound
{
    /// <summary>
    /// Plays a Resources clip once, unless GameController's sound preference is muted; either way
    /// onComplete runs after the clip's length scaled by the offset (1 = when the clip ends).
    /// </summary>
    public class SoundPlayer : MonoBehaviour
    {
        private AudioSource _audioSource;

        private void Awake()
        {
            _audioSource = gameObject.AddComponent<AudioSource>();
        }

        public void PlayTrack(string trackName, float volume, Action onComplete, float onCompleteOffset)
        {
            var clip = Resources.Load<AudioClip>(trackName);
            _audioSource.clip = clip;
            _audioSource.volume = volume;
            _audioSource.loop = false;

            if (!GameController.Instance.IsSoundMutedPreference.GetValue())
            {
                _audioSource.Play();
            }

            StartCoroutine(CompleteAfter(clip.length * onCompleteOffset, onComplete));
        }

        private IEnumerator CompleteAfter(float seconds, Action onComplete)
        {
            yield return new WaitForSeconds(seconds);
            onComplete();
        }
    }
}
