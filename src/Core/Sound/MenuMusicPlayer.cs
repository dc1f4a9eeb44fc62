using UnityEngine;

namespace Core.Sound
{
    /// <summary>
    /// The menu's music: loops GameOverTrack while PlayGameOverMusic is true (set at game over,
    /// cleared when a match's music starts). Honours GameController's music preference.
    /// </summary>
    public class MenuMusicPlayer : MonoBehaviour
    {
        private const string GameOverTrack = "game-over";

        private AudioSource _audioSource;
        private bool _playGameOverMusic;

        public bool PlayGameOverMusic
        {
            get { return _playGameOverMusic; }
            set
            {
                _playGameOverMusic = value;
                _audioSource.Stop();

                if (value && !GameController.Instance.IsMusicMutedPreference.GetValue())
                {
                    _audioSource.clip = Resources.Load<AudioClip>(GameOverTrack);
                    _audioSource.loop = true;
                    _audioSource.Play();
                }
            }
        }

        private void Awake()
        {
            _audioSource = gameObject.AddComponent<AudioSource>();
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
