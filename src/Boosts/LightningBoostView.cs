/*
 * Plays the lightning boost's visual. Start caches the sprite and the authored scale. Animate
 * vibrates the device, shakes the main camera and grows the object from zero to that scale in 0.1
 * seconds. Show and Hide restore or clear the sprite. IsAnimating is set by Animate and cleared
 * only by Hide.
 */
using System.Collections;
using UnityEngine;

namespace Boosts
{
    public class LightningBoostView : MonoBehaviour
    {
        public bool IsAnimating { get; private set; } = false;
        
        private Vector3 _startScale;
        private Vector3 _endScale;

        private SpriteRenderer _spriteRenderer;
        private Sprite _sprite;
        
        private void Start()
        {
            _startScale = new Vector3(0, 0, 0);
            // The scale set on the object before Start becomes the tween target, so Animate needs
            // Start to have run.
            _endScale = transform.localScale;

            _spriteRenderer = GetComponent<SpriteRenderer>();
            _sprite = _spriteRenderer.sprite;
        }

        public void Show()
        {
            // The guard covers Show or Hide being called before Start has cached the renderer.
            if (_spriteRenderer != null)
            {
                _spriteRenderer.sprite = _sprite;
            }
        }

        public void Hide()
        {
            if (_spriteRenderer != null)
            {
                _spriteRenderer.sprite = null;
            }

            IsAnimating = false;
        }
        
        public void Animate()
        {
            IsAnimating = true;
            
            Handheld.Vibrate();
            AnimateLightningBoost();

            Camera.main.GetComponent<ShakeBehaviour>().TriggerShake();
        }

        private void AnimateLightningBoost()
        {
            // Snapping to zero first makes each Animate replay the full growth, even after an
            // earlier tween has finished.
            transform.localScale = _startScale;

            var animation = new Hashtable();
            animation.Add("scale", _endScale);
            animation.Add("time", 0.1f);
            animation.Add("easetype", iTween.EaseType.linear);
            iTween.ScaleTo(gameObject, animation);
        }
    }
}
