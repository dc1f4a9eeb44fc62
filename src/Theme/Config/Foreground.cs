/*
 * Holds a foreground image's file name with its horizontal and vertical scale factors.
 */
namespace Theme.Config {
    public struct Foreground {
        public string Filename;
        public float ScaleX;
        public float ScaleY;
    }
}
