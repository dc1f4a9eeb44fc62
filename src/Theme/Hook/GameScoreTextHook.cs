/*
 * Colors the in-game score text from a theme passed to Execute rather than read at Awake, so a
 * caller can apply it whenever a theme is loaded.
 */
using Theme.Config;
using UnityEngine;
using UnityEngine.UI;

namespace Theme.Hook {
    public class GameScoreTextHook : Hook<GameScoreTextHook> {
        public Text ScoreText;

        public void Execute(ThemeConfiguration themeConfig) {
            var colorHex = themeConfig.ScoreTextColorHex;

            if (ScoreText != null && !string.IsNullOrWhiteSpace(colorHex)) {
                ColorUtility.TryParseHtmlString(colorHex, out var color);
                ScoreText.color = color;
            }
        }
    }
}
