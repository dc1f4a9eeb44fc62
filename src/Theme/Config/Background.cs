/*
 * Holds a background's image file name, a hex color string and scale on each axis.
 */
namespace Theme.Config {
    public struct Background {
        public string Filename;
        public string ColorHex;
        public float ScaleX;
        public float ScaleY;
    }
}
