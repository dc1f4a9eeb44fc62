using UnityEngine;

namespace Theme.Config {
    /// <summary>
    /// Places the shield boost image by screen position, scale and file name.
    /// </summary>
    public struct ShieldBoost {
        public Vector2 Position;
        public Vector2 Scale;
        public string Filename;
    }
}
