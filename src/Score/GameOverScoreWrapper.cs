/*
 * Settles the finished game once at start. The last score is applied to the time-in-game
 * preference and added as coins. The score and the preference's value, read after that change, go
 * to two leaderboards, and both results are ignored. The score text is then refreshed every frame.
 */
using Core.Preferences;
using Core.Variables;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

namespace Score
{
    public class GameOverScoreWrapper : MonoBehaviour
    {
        public Text ScoreText;
        public IntReference LastGameScore;
        public IntPreference TimeInGamePreference;

        private void Start()
        {
            TimeInGamePreference.ApplyChange(LastGameScore.Value);
            Singleton<Store.ItemStorage>.Instance.AddCoins(LastGameScore.Value);
            Social.ReportScore(LastGameScore.Value, "BEST_SCORE_LEADERBOARD_ID", success => { });
            Social.ReportScore(TimeInGamePreference.GetValue(), "BEST_TIME_LEADERBOARD_ID", success => { });
        }

        private void Update()
        {
            ScoreText.enabled = true;
            ScoreText.text = LastGameScore.Value.ToString();
        }
    }
}
