/*
 * Holds the game-over screen's file name and hex color strings for its back button and score
 * texts.
 */
namespace Theme.Config {
    public struct GameOver {
        public string Filename;
        public string BackButtonColorHex;
        public string ScoreLabelColorHex;
        public string ScoreTextColorHex;
    }
}
