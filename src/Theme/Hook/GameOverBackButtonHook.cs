/*
 * Tints the game-over back button from the current theme in Awake, so ThemeController must hold a
 * loaded theme before this object wakes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Theme.Hook {
    public class GameOverBackButtonHook : Hook<GameOverBackButtonHook> {
        public Image BackButton;

        private void Awake() {
            var colorHex = ThemeController.Instance.CurrentTheme.GameOver.BackButtonColorHex;

            if (BackButton != null && !string.IsNullOrWhiteSpace(colorHex)) {
                ColorUtility.TryParseHtmlString(colorHex, out var color);
                BackButton.color = color;
            }
        }
    }
}
