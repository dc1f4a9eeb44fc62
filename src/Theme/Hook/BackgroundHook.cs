/*
 * Applies a theme's background to a sprite renderer: a sprite file, a solid color or both, then
 * the configured scale.
 */
using Core.Extensions;
using Theme.Config;
using UnityEngine;

namespace Theme.Hook {
    public class BackgroundHook : Hook<BackgroundHook> {
        public SpriteRenderer SpriteRenderer;

        public void Execute(Background background) {
            var filename = background.Filename;
            var colorHex = background.ColorHex;

            if (SpriteRenderer != null) {
                if (!string.IsNullOrWhiteSpace(filename)) {
                    SpriteRenderer.sprite = PathUtils.LoadSprite(filename);
                }

                // A color wins over a file: the white-tile sprite replaces any sprite just loaded
                // and is tinted with the parsed color.
                if (!string.IsNullOrWhiteSpace(colorHex)) {
                    SpriteRenderer.sprite = PathUtils.LoadSprite("white-tile");
                    ColorUtility.TryParseHtmlString(colorHex, out var color);
                    SpriteRenderer.color = color;
                }

                // Scale is applied whenever the renderer exists, even if filename and color are
                // both blank; z stays at 1.
                var scaleX = background.ScaleX;
                var scaleY = background.ScaleY;
                SpriteRenderer.gameObject.transform.localScale = new Vector3(scaleX, scaleY, 1);
            }
        }
    }
}
