using UnityEngine;

namespace Core.Sound
{
    /// <summary>
    /// Loops a Resources track; stays silent while GameController's music preference is muted.
    /// </summary>
    public class MusicPlayer : MonoBehaviour
    {
        private AudioSource _audioSource;

        private void Awake()
        {
            _audioSource = gameObject.AddComponent<AudioSource>();
        }

        public void PlayTrack(string trackName)
        {
            _audioSource.Stop();
            _audioSource.clip = Resources.Load<AudioClip>(trackName);
            _audioSource.loop = true;

            if (!GameController.Instance.IsMusicMutedPreference.GetValue())
            {
                _audioSource.Play();
            }
        }

        public void Stop()
        {
            _audioSource.Stop();
        }

        /// <summary>
        /// Silences the music without stopping it, e.g. while an ad plays.
        /// </summary>
        public void SetMute(bool mute)
        {
            _audioSource.mute = mute;
        }
    }
}
