/*
 * Shows the in-match score and keeps the shared last-score variable current. Each frame, the text
 * and image are visible only while the state is Game. Whenever a time component exists, its
 * elapsed match time becomes both the shown text and the stored score.
 */
using Core.Variables;
using UnityEngine;
using UnityEngine.UI;

namespace Score
{
    public class GameScoreWrapper : MonoBehaviour
    {
        private TimeContext _timeCtx;
        private StateContext _stateCtx;
        public Text ScoreText;
        public Image ScoreImage;
        public IntVariable LastGameScore;

        private void Start()
        {
            _timeCtx = Contexts.sharedInstance.time;
            _stateCtx = Contexts.sharedInstance.state;
        }

        private void Update()
        {
            if (_stateCtx.hasState)
            {
                var show = _stateCtx.state.GameState == StateComponent.State.Game;
                ScoreText.enabled = show;
                ScoreImage.enabled = show;
            }
            else
            {
                // With no state component yet, the score counts as not in game and stays hidden.
                ScoreText.enabled = false;
                ScoreImage.enabled = false;
            }

            if (_timeCtx.hasTime)
            {
                var time = _timeCtx.time.TimeSinceMatchStarted;
                ScoreText.text = time.ToString();
                // Written every frame, so after the match it holds the final time for the
                // game-over screen.
                LastGameScore.SetValue(time);
            }
        }
    }
}
