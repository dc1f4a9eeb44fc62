/*
 * Loads a theme's second background sprite into the assigned renderer and sets its x and y scale
 * with z fixed at 1; a blank filename or missing renderer skips both steps.
 */
using Core.Extensions;
using Theme.Config;
using UnityEngine;

namespace Theme.Hook {
    public class SecondBackgroundHook : Hook<SecondBackgroundHook> {
        public SpriteRenderer SpriteRenderer;

        public void Execute(SecondBackground background) {
            var filename = background.Filename;

            if (!string.IsNullOrWhiteSpace(filename) && SpriteRenderer != null) {
                SpriteRenderer.sprite = PathUtils.LoadSprite(filename);

                var scaleX = background.ScaleX;
                var scaleY = background.ScaleY;
                SpriteRenderer.gameObject.transform.localScale = new Vector3(scaleX, scaleY, 1);
            }
        }
    }
}
