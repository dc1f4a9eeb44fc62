using UnityEngine;

namespace Core.Extensions
{
    public static class PathUtils
    {
        /// <summary>
        /// Loads a sprite by its path under Resources, without the file extension.
        /// </summary>
        public static Sprite LoadSprite(string path)
        {
            return Resources.Load<Sprite>(path);
        }
    }
}
