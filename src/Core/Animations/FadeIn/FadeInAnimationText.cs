/*
 * Copies each fade-in update value onto the alpha of a Text on the same GameObject, after the base
 * update runs.
 */
namespace Core.Animations.FadeIn
{
    using Core.Extensions;
    using UnityEngine;
    using UnityEngine.UI;

    public class FadeInAnimationText : FadeInAnimation
    {
        private Text _text;

        private void Awake()
        {
            // Cached once here, so each update reuses it.
            _text = GetComponent<Text>();
        }

        public override void OnFadeInAnimationUpdate(float value)
        {
            base.OnFadeInAnimationUpdate(value);

            _text.UpdateColorAlpha(value);
        }
    }
}
