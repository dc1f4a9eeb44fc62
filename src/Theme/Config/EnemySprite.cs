/*
 * Describes an enemy sprite by its file name, scale on each axis and frame count.
 */
namespace Theme.Config {
    public struct EnemySprite {
        public string Filename;
        public float ScaleX;
        public float ScaleY;
        public int FrameCount;
    }
}
