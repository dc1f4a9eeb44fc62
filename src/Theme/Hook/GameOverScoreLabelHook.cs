/*
 * Colors the game-over score label from the current theme at Awake; an unassigned label or a blank
 * color string leaves it unchanged.
 */
using Theme.Config;
using UnityEngine;
using UnityEngine.UI;

namespace Theme.Hook {
    public class GameOverScoreLabelHook : Hook<GameOverScoreLabelHook> {
        public Text ScoreLabel;

        private void Awake() {
            var colorHex = ThemeController.Instance.CurrentTheme.GameOver.ScoreLabelColorHex;

            if (ScoreLabel != null && !string.IsNullOrWhiteSpace(colorHex)) {
                ColorUtility.TryParseHtmlString(colorHex, out var color);
                ScoreLabel.color = color;
            }
        }
    }
}
