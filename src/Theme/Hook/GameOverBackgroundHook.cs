/*
 * Sets the game-over background image from the current theme in Awake; unlike the other hooks it
 * derives directly from MonoBehaviour, so no Hook list includes it.
 */
using Core.Extensions;
using Theme.Config;
using UnityEngine;
using UnityEngine.UI;

namespace Theme.Hook {
    public class GameOverBackgroundHook : MonoBehaviour {
        public Image BackgroundImage;

        private void Awake() {
            var filename = ThemeController.Instance.CurrentTheme.GameOver.Filename;
            var sprite = PathUtils.LoadSprite(filename);

            if (sprite != null && BackgroundImage != null) {
                BackgroundImage.sprite = sprite;
            }
        }
    }
}
