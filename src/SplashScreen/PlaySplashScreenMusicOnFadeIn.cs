/*
 * Plays the attached audio source once at start unless the music-muted preference is set.
 */
using Core.Preferences;
using UnityEngine;

namespace SplashScreen
{
    public class PlaySplashScreenMusicOnFadeIn : MonoBehaviour
    {
        public BooleanPreference IsMusicMutedPreference;

        private void Start()
        {
            if (!IsMusicMutedPreference.GetValue())
                GetComponent<AudioSource>().Play();
        }
    }
}
