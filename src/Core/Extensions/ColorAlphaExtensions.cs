/*
 * Changes only the alpha of a SpriteRenderer's or UI Text's color, keeping red, green and blue
 * unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Core.Extensions
{
    public static class ColorAlphaExtensions
    {
        public static void UpdateColorAlpha(this SpriteRenderer spriteRenderer, float alpha)
        {
            // Color is a struct, so the alpha is edited on a copy that is then assigned back.
            var color = spriteRenderer.color;
            color.a = alpha;
            spriteRenderer.color = color;
        }

        public static void UpdateColorAlpha(this Text text, float alpha)
        {
            var color = text.color;
            color.a = alpha;
            text.color = color;
        }
    }
}
