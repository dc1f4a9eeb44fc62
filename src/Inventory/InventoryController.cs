/*
 * Fills the inventory grid from InventoryItemRegistry and routes presses. OnVisible rebuilds the
 * item list and binds each item to the matching child of ItemContainer, showing the normal or
 * locked sprite depending on whether ItemStorage holds the item. A press on a locked item opens
 * the store at that item; a press on an owned item opens the overview.
 */
using System.Collections.Generic;
using Core.Preferences;
using Store;
using UnityEngine;
using UnityEngine.UI;

namespace Inventory
{
    public class InventoryController : MonoBehaviour
    {
        public Transform ItemContainer;
        public GameObject ItemPrefab;
        public InventoryItemOverviewController InventoryItemOverviewController;
        public StoreController StoreController;
        public Core.Events.GameEvent OnInventoryItemPressedEvent;
        public Core.Events.GameEvent OnLockedInventoryItemPressedEvent;

        /// <summary>
        /// Position in this list equals the child index in ItemContainer and the index passed by
        /// the views and the SwitchToSkin methods.
        /// </summary>
        private readonly List<InventoryItem> _inventoryItems = new List<InventoryItem>();

        public void SwitchToSkin1()
        {
            // SwitchToSkin1 to SwitchToSkin6 address positions 0 to 5, matching the six registry
            // items. They need OnVisible to have filled the list first.
            OnItemPressed(0);
        }
        
        public void SwitchToSkin2()
        {
            OnItemPressed(1);
        }
        
        public void SwitchToSkin3()
        {
            OnItemPressed(2);
        }
        
        public void SwitchToSkin4()
        {
            OnItemPressed(3);
        }
        
        public void SwitchToSkin5()
        {
            OnItemPressed(4);
        }
        
        public void SwitchToSkin6()
        {
            OnItemPressed(5);
        }

        public void OnVisible()
        {
            var registry = new InventoryItemRegistry();
            var inventoryItems = registry.GetItems();
            _inventoryItems.Clear();
            _inventoryItems.AddRange(inventoryItems);

            // ItemContainer needs at least as many children as there are items, one per position.
            for (var i = 0; i < _inventoryItems.Count; i++)
            {
                BindInventoryItem(i, inventoryItems[i]);
            }
        }

        private void BindInventoryItem(int adapterPosition, InventoryItem storeTabItem)
        {
            var storeItemView = ItemContainer.GetChild(adapterPosition).GetComponent<InventoryItemView>();
            storeItemView.Bind(adapterPosition, storeTabItem.SlotSizeX, storeTabItem.SlotSizeY,
                GetInventoryItemSpriteName(storeTabItem, adapterPosition));
            // Removing before adding keeps exactly one subscription when OnVisible runs again.
            storeItemView.OnPressEvent -= OnItemPressed;
            storeItemView.OnPressEvent += OnItemPressed;
        }

        private void OnItemPressed(int adapterPosition)
        {
            // Lock state is checked at press time, so an item bought after binding opens as owned
            // even though its sprite stays locked until the next OnVisible.
            if (IsSkinLocked(adapterPosition))
            {
                OnLockedInventoryItemPressedEvent.Raise();
                StoreController.NavigateToItemWithId(_inventoryItems[adapterPosition].Id, true);
                return;
            }

            OnInventoryItemPressedEvent.Raise();
            InventoryItemOverviewController.Setup(_inventoryItems[adapterPosition]);
        }

        private string GetInventoryItemSpriteName(InventoryItem inventoryItem, int adapterPosition)
        {
            if (IsSkinLocked(adapterPosition))
            {
                return inventoryItem.LockedSpriteName;
            }

            return inventoryItem.SpriteName;
        }

        private bool IsSkinLocked(int adapterPosition)
        {
            var item = _inventoryItems[adapterPosition];
            return IsSkinLocked(item);
        }

        private bool IsSkinLocked(InventoryItem inventoryItem)
        {
            var itemStorage = ItemStorage.Instance;
            // An item counts as locked whenever storage does not hold its id.
            var hasItem = itemStorage.HasItem(inventoryItem.Id);
            return !hasItem;
        }
    }
}
