/*
 * Copies each fade-out update value onto the alpha of a Text on the same GameObject, after the
 * base update runs.
 */
namespace Core.Animations.FadeOut
{
    using Core.Extensions;
    using UnityEngine;
    using UnityEngine.UI;

    public class FadeOutAnimationText : FadeOutAnimation
    {
        private Text _text;

        private void Awake()
        {
            // Cached once here, so each update reuses it.
            _text = GetComponent<Text>();
        }

        public override void OnFadeOutAnimationUpdate(float value)
        {
            base.OnFadeOutAnimationUpdate(value);

            _text.UpdateColorAlpha(value);
        }
    }
}
