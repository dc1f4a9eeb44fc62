namespace Core.Sound
{
    /// <summary>
    /// The menu's music: loops GameOverTrack while PlayGameOverMusic is true (set at game over,
    /// cleared when a match's music starts). Honours GameController's music preference.
    /// </summary>
    public class MenuMusicPlayer : MusicPlayer
    {
        private const string GameOverTrack = "game-over";

        private bool _playGameOverMusic;

        public bool PlayGameOverMusic
        {
            get { return _playGameOverMusic; }
            set
            {
                _playGameOverMusic = value;
                if (value)
                {
                    PlayTrack(GameOverTrack);
                }
                else
                {
                    Stop();
                }
            }
        }
    }
}
