using UnityEngine;

namespace Core.Animations.FadeOut
{
    /// <summary>
    /// Fades a value from 1 to 0 over Duration seconds of enabled frames.
    /// </summary>
    public class FadeOutAnimation : MonoBehaviour
    {
        private const float Duration = 1f;

        private float _elapsed;

        protected void Update()
        {
            if (_elapsed >= Duration)
            {
                return;
            }

            _elapsed = Mathf.Min(_elapsed + Time.deltaTime, Duration);
            OnFadeOutAnimationUpdate(1f - _elapsed / Duration);
        }

        public virtual void OnFadeOutAnimationUpdate(float value)
        {
        }
    }
}
