/*
 * Colors the game-over score text with the current theme's color at Awake; an unassigned text or a
 * blank color string leaves it unchanged.
 */
using Theme.Config;
using UnityEngine;
using UnityEngine.UI;

namespace Theme.Hook {
    public class GameOverScoreTextHook : Hook<GameOverScoreTextHook> {
        public Text ScoreText;

        private void Awake() {
            var colorHex = ThemeController.Instance.CurrentTheme.GameOver.ScoreTextColorHex;

            if (ScoreText != null && !string.IsNullOrWhiteSpace(colorHex)) {
                ColorUtility.TryParseHtmlString(colorHex, out var color);
                ScoreText.color = color;
            }
        }
    }
}
