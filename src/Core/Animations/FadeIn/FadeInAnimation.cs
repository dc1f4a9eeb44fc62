using UnityEngine;

namespace Core.Animations.FadeIn
{
    /// <summary>
    /// Fades a value from 0 to 1 over Duration seconds of enabled frames.
    /// </summary>
    public class FadeInAnimation : MonoBehaviour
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
            OnFadeInAnimationUpdate(_elapsed / Duration);
        }

        public virtual void OnFadeInAnimationUpdate(float value)
        {
        }
    }
}
