/*
 * Holds the shop's four tabs in a fixed order, each pairing a TabType with sprite paths for its
 * normal and selected button states. Lookups return the stored objects, by type or as the whole
 * list.
 */
using System.Collections.Generic;
using System.Linq;

namespace Store
{
    public class StoreTabRegistry
    {
        private const string BasePath = "ShopItems/Buttons/";
        /// <summary>
        /// Filled once in the constructor, in the order Premium, Skins, Boosts, Coins.
        /// </summary>
        private readonly List<Tab> _tabs = new List<Tab>();

        public StoreTabRegistry()
        {
            _tabs.Add(new Tab
            {
                Type = TabType.Premium,
                NormalSprite = "ShopItems/Buttons/btn-special-inactive",
                SelectedSprite = "ShopItems/Buttons/btn-special-active"
            });
            _tabs.Add(new Tab
            {
                Type = TabType.Skins,
                NormalSprite = "ShopItems/Buttons/btn-skins-inactive",
                SelectedSprite = "ShopItems/Buttons/btn-skins-active"
            });
            _tabs.Add(new Tab
            {
                Type = TabType.Boosts,
                NormalSprite = "ShopItems/Buttons/btn-boosts-inactive",
                SelectedSprite = "ShopItems/Buttons/btn-boosts-active"
            });
            _tabs.Add(new Tab
            {
                Type = TabType.Coins,
                NormalSprite = "ShopItems/Buttons/btn-coins-inactive",
                SelectedSprite = "ShopItems/Buttons/btn-coins-active"
            });
        }

        /// <summary>
        /// First throws InvalidOperationException when no tab has the type; each of the four types
        /// is added once.
        /// </summary>
        public Tab? GetTabForType(TabType type)
        {
            return _tabs.First(tab => tab.Type == type);
        }

        /// <summary>
        /// Returns the internal list itself, so a caller's changes alter the registry.
        /// </summary>
        public List<Tab> GetTabs()
        {
            return _tabs;
        }
    }
}
