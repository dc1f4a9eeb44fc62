/*
 * Defines the fixed list of six theme items shown in the inventory, each with 2 by 2 slots and
 * sprite paths under the Inventory/ prefix. List order sets each item's grid position, so it pairs
 * with the children of ItemContainer and the SwitchToSkin methods in InventoryController.
 */
using System.Collections.Generic;

namespace Inventory
{
    public class InventoryItemRegistry
    {
        private readonly List<InventoryItem> _items = new List<InventoryItem>();

        /// <summary>
        /// Prefix joined to each sprite name, for example "Inventory/card-1".
        /// </summary>
        private const string BasePath = "Inventory/";

        public InventoryItemRegistry()
        {
            // The id is the key checked in ItemStorage and the value written as the theme name, so
            // it must match the ids those stores use.
            _items.Add(new InventoryItem.Builder("Default")
                .SetSpriteName(BasePath + "theme-original-thumbnail")
                .SetLockedSpriteName(BasePath + "theme-original-thumbnail-bw")
                .SetOverviewSpriteName(BasePath + "card-1")
                .SetSlotSize(2, 2)
                .Create());
            _items.Add(new InventoryItem.Builder("Pixelart")
                .SetSpriteName(BasePath + "theme-darkpixel-thumbnail")
                .SetLockedSpriteName(BasePath + "theme-darkpixel-thumbnail-bw")
                .SetOverviewSpriteName(BasePath + "card-2")
                .SetSlotSize(2, 2)
                .Create());
            _items.Add(new InventoryItem.Builder("Spacey")
                .SetSpriteName(BasePath + "theme-spacey-thumbnail")
                .SetLockedSpriteName(BasePath + "theme-spacey-thumbnail-bw")
                .SetOverviewSpriteName(BasePath + "card-3")
                .SetSlotSize(2, 2)
                .Create());
            _items.Add(new InventoryItem.Builder("Vice")
                .SetSpriteName(BasePath + "theme-vice-thumbnail")
                .SetLockedSpriteName(BasePath + "theme-vice-thumbnail-bw")
                .SetOverviewSpriteName(BasePath + "card-4")
                .SetSlotSize(2, 2)
                .Create());
            _items.Add(new InventoryItem.Builder("Sasquatch")
                .SetSpriteName(BasePath + "theme-sasquatch-thumbnail")
                .SetLockedSpriteName(BasePath + "theme-sasquatch-thumbnail-bw")
                .SetOverviewSpriteName(BasePath + "card-5")
                .SetSlotSize(2, 2)
                .Create());
            // The locked thumbnail for Sketch ends in -bw-inverted, not the -bw used by the other
            // items.
            _items.Add(new InventoryItem.Builder("Sketch")
                .SetSpriteName(BasePath + "theme-sketch-thumbnail")
                .SetLockedSpriteName(BasePath + "theme-sketch-thumbnail-bw-inverted")
                .SetOverviewSpriteName(BasePath + "card-6")
                .SetSlotSize(2, 2)
                .Create());
        }

        public List<InventoryItem> GetItems()
        {
            // Returns the internal list itself, so callers that change it change this registry's
            // items.
            return _items;
        }
    }
}
