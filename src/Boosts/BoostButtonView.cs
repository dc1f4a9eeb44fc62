/*
 * Shows one boost type's stock as a button and raises that boost's game event when pressed. Each
 * frame Update maps Type to a storage key, reads the count from ItemStorage, swaps between the
 * available and unavailable sprite, and shows or hides the count label. OnClick relies on the
 * count cached by that poll. A press with stock plays a short grow-and-shrink pulse through iTween
 * and raises TriggerEvent.
 */
using System.Collections;
using JetBrains.Annotations;
using Store;
using UnityEngine;
using UnityEngine.UI;

namespace Boosts
{
    public class BoostButtonView: MonoBehaviour
    {
        private Image _image;
        /// <summary>
        /// Count from the most recent Update, so a press sees the stock as it was on the last
        /// frame.
        /// </summary>
        private int _itemCount;

        public PickupComponent.PickupType Type;
        public Sprite AvailableSprite;
        public Sprite UnavailableSprite;
        public Core.Events.GameEvent TriggerEvent;
        public Text ItemCountText;
        
        private void Start()
        {
            _image = GetComponent<Image>();
            // Start runs once per component, so the click listener is added exactly once.
            GetComponent<Core.UI.AeroButton>().ButtonClickedEvent.AddListener(OnClick);
        }

        private void Update()
        {
            // If Type matches none of the cases, the key stays empty.
            var item = "";
            switch (Type)
            {
                case PickupComponent.PickupType.Bullet:
                    item = "bullet-boost";
                    break;
                case PickupComponent.PickupType.Shield:
                    item = "shield-boost";
                    break;
                case PickupComponent.PickupType.Lightning:
                    item = "lightning-boost";
                    break;
            }

            var itemCount = ItemStorage.Instance.GetItemCount(item);
            if (itemCount > 0)
            {
                _image.sprite = AvailableSprite;
                ItemCountText.gameObject.SetActive(true);
            }
            else
            {
                _image.sprite = UnavailableSprite;
                ItemCountText.gameObject.SetActive(false);
            }
            
            _itemCount = itemCount;
            ItemCountText.text = _itemCount.ToString();
        }

        private void OnClick()
        {
            // Without stock the press does nothing: there is no pulse and no event.
            if (_itemCount <= 0)
            {
                return;
            }

            StartBoostAnimation();
            TriggerEvent.Raise();
        }

        private void StartBoostAnimation()
        {
            var animation = new Hashtable();
            animation.Add("x", transform.localScale.x + 0.1f);
            animation.Add("y", transform.localScale.y + 0.1f);
            animation.Add("time", 0.30f);
            animation.Add("easetype", iTween.EaseType.linear);
            // When the grow ends, iTween calls the named method on oncompletetarget, and that
            // method starts the shrink. Renaming OnBoostAnimationComplete would break this chain.
            animation.Add("oncomplete", "OnBoostAnimationComplete");
            animation.Add("oncompletetarget", gameObject);
            iTween.ScaleTo(gameObject, animation);
        }
        
        [UsedImplicitly]
        private void OnBoostAnimationComplete() {
            var animation = new Hashtable();
            // Shrinks by the same 0.1 from the current scale, so a scale of 1 goes to 1.1 and back
            // to 1 over 0.6 seconds in total.
            animation.Add("x", transform.localScale.x - 0.1f);
            animation.Add("y", transform.localScale.y - 0.1f);
            animation.Add("time", 0.30f);
            animation.Add("easetype", iTween.EaseType.linear);
            iTween.ScaleTo(gameObject, animation);
        }
    }
}
