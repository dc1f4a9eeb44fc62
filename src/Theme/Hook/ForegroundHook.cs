/*
 * Loads a theme's foreground sprite into the assigned renderer and scales it; with a blank
 * filename or no renderer, sprite and scale both stay untouched.
 */
using Core.Extensions;
using Theme.Config;
using UnityEngine;

namespace Theme.Hook {
    public class ForegroundHook : Hook<ForegroundHook> {
        public SpriteRenderer SpriteRenderer;

        public void Execute(Foreground foreground) {
            var filename = foreground.Filename;

            if (!string.IsNullOrWhiteSpace(filename) && SpriteRenderer != null) {
                SpriteRenderer.sprite = PathUtils.LoadSprite(filename);

                var scaleX = foreground.ScaleX;
                var scaleY = foreground.ScaleY;
                SpriteRenderer.gameObject.transform.localScale = new Vector3(scaleX, scaleY, 1);
            }
        }
    }
}
