/*
 * Shows one boost type's stock in the inventory. When pressed, it closes the inventory and opens
 * the store at that boost's three-pack. Update polls ItemStorage every frame for the count and
 * switches the sprite and count label. OnClick maps the same Type to a store item id and navigates
 * whatever the stock.
 */
using System;
using Store;
using UnityEngine;
using UnityEngine.UI;

namespace Inventory
{
    public class InventoryBoostView : MonoBehaviour
    {
        private Image _image;
        private int _itemCount;

        public PickupComponent.PickupType Type;
        public Sprite AvailableSprite;
        public Sprite UnavailableSprite;
        public Text ItemCountText;
        public Core.Events.GameEvent CloseInventoryEvent;
        
        private void Start()
        {
            _image = GetComponent<Image>();
            GetComponent<Core.UI.AeroButton>().ButtonClickedEvent.AddListener(OnClick);
        }
        
        private void Update()
        {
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

            // Read every frame, so the label follows changes made elsewhere without needing an
            // event.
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
            var skinId = "";
            switch (Type)
            {
                case PickupComponent.PickupType.Bullet:
                    skinId = "bullet-pack-3";
                    break;
                case PickupComponent.PickupType.Shield:
                    skinId = "shield-pack-3";
                    break;
                case PickupComponent.PickupType.Lightning:
                    skinId = "lightning-pack-3";
                    break;
            }
            // Close is raised before navigating, so the inventory is told to close before the
            // store moves to the item.
            CloseInventoryEvent.Raise();
            // Looked up at press time, so a StoreController has to exist in the scene.
            FindObjectOfType<StoreController>().NavigateToItemWithId(skinId, true);
        }
    }
}
