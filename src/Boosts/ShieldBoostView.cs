/*
 * Builds the visual and trigger object for the shield boost when the component starts, using the
 * current theme's shield boost position, scale and sprite file. The child object gets a sprite
 * renderer, a trigger circle collider and a collision reporter tagged with the player entity's id,
 * then a looping scale pulse. The sprite is loaded up front but stays hidden until Show is called;
 * Hide clears it again. StartBlinking plays a blink on the child object and keeps IsBlinking true
 * until that blink reports completion.
 */
using System.Collections;
using Core;
using Core.Extensions;
using Theme;
using UnityEngine;

namespace Boosts
{
    public class ShieldBoostView: MonoBehaviour
    {
        private Vector3 _startScale;
        private Vector3 _endScale;
        private GameObject _shieldBoostGameObject;
        private SpriteRenderer _spriteRenderer;
        private Sprite _sprite;

        /// <summary>
        /// True from StartBlinking until the BlinkAnimation completion callback runs.
        /// </summary>
        public bool IsBlinking { get; private set; }

        private void Start()
        {
            var settings = ThemeController.Instance.CurrentTheme.ShieldBoost;
            Init(settings.Position.x, settings.Position.y, settings.Scale.x, settings.Scale.y, settings.Filename);
        }

        void Init(float positionX, float positionY, float scaleX, float scaleY, string filename)
        {
            _startScale = new Vector3(scaleX, scaleY, 0);
            // Pulse target is 10% larger on each axis, e.g. a theme scale of (2, 3) gives (2.2,
            // 3.3).
            _endScale = new Vector3(scaleX + scaleX * 0.1f, scaleY + scaleY * 0.1f, 0);

            _shieldBoostGameObject = new GameObject("ShieldBoost");
            _shieldBoostGameObject.transform.SetParent(transform);
            _shieldBoostGameObject.layer = LayerMask.NameToLayer("Player");
            _spriteRenderer = _shieldBoostGameObject.AddComponent<SpriteRenderer>();
            _sprite = PathUtils.LoadSprite(filename);
            // The loaded sprite is held in _sprite and only assigned by Show, so the shield starts
            // invisible while its collider is already active.
            _spriteRenderer.sprite = null;

            var collider = _shieldBoostGameObject.AddComponent<CircleCollider2D>();
            collider.isTrigger = true;
            collider.offset = new Vector2(0, 0);
            // Radius is in the child's local space, so the theme scale also scales the trigger
            // area.
            collider.radius = 2.6f;

            var extraCollision = _shieldBoostGameObject.AddComponent<ShieldBoostReportOnCollision>();
            // Reads the player entity at Start, so a player entity must already exist in the game
            // context by then.
            extraCollision.EntityId = Contexts.sharedInstance.game.playerEntity.entityId.id;    
            
            var shieldTransform = _shieldBoostGameObject.transform;
            shieldTransform.localPosition = new Vector2(positionX, positionY);
            shieldTransform.localScale = _startScale; 
            
            AnimateShieldBoost();
        }

        public void Show()
        {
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
        }

        public void StartBlinking()
        {
            IsBlinking = true;

            // Reuses an existing BlinkAnimation so repeated calls do not stack components; this
            // needs Init to have created the child object.
            var blinkAnimation = _shieldBoostGameObject.GetComponent<BlinkAnimation>();
            if (blinkAnimation == null)
            {
                blinkAnimation = _shieldBoostGameObject.AddComponent<BlinkAnimation>();
            }

            blinkAnimation.Animate(() => 
            {
                IsBlinking = false;
            });
        }

        private void AnimateShieldBoost()
        {
            Hashtable ht = new Hashtable();
            ht.Add("scale", _endScale);
            ht.Add("time", 0.5f);
            ht.Add("easetype", iTween.EaseType.linear);
            // pingPong makes the scale grow over 0.5s and shrink back over the next 0.5s,
            // repeating indefinitely.
            ht.Add("looptype", iTween.LoopType.pingPong);

            iTween.ScaleTo(_shieldBoostGameObject, ht);
        }
    }
}
