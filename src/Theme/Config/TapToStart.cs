using UnityEngine;

namespace Theme.Config {
    /// <summary>
    /// Places the tap-to-start image by screen position, scale and file name.
    /// </summary>
    public struct TapToStart {
        public Vector2 Position;
        public Vector2 Scale;
        public string Filename;
    }
}
