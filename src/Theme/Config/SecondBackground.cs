/*
 * Holds a second background layer's file name and its scale on each axis.
 */
namespace Theme.Config {
    public struct SecondBackground {
        public string Filename;
        public float ScaleX;
        public float ScaleY;
    }
}
