using Core.Extensions;
using UnityEngine;
using UnityEngine.UI;

namespace Store
{
    /// <summary>
    /// The store screen: shows one item at its tab and buys it. Items run tab after tab in one
    /// list, so an item's position counts the items of the earlier tabs.
    /// </summary>
    public class StoreController : MonoBehaviour
    {
        public GameObject StoreScreen;
        public Image[] TabImages;
        public Image ItemImage;
        public Image BuyButtonImage;

        private readonly StoreTabRegistry _storeTabRegistry = new StoreTabRegistry();

        public Tab CurrentTab { get; private set; }
        public StoreItem CurrentItem { get; private set; }
        public int CurrentItemPosition { get; private set; }

        public void NavigateToItemWithId(string id, bool openScreen)
        {
            if (openScreen)
            {
                StoreScreen.SetActive(true);
            }

            // A fresh registry leaves out the themes bought since the last visit.
            var storeItemRegistry = new StoreItemRegistry();
            var item = storeItemRegistry.GetItemForId(id).Value;
            CurrentTab = _storeTabRegistry.GetTabForType(item.TabType).Value;
            CurrentItemPosition = storeItemRegistry.GetItemsBeforeTab(item.TabType).Count +
                                  storeItemRegistry.GetItemsForTab(item.TabType).FindIndex(i => i.Id == id);
            CurrentItem = item;
            UpdateView();
        }

        public void OnBuyPressed()
        {
            new BuyStoreItem(StoreApiProvider.Instance.Get(), CurrentItem).Buy(UpdateView);
        }

        private void UpdateView()
        {
            var hasCoins = ItemStorage.Instance.CoinCountPreference.GetValue() >= CurrentItem.PriceInCoins;
            var tabs = _storeTabRegistry.GetTabs();
            for (var i = 0; i < tabs.Count; i++)
            {
                TabImages[i].sprite = PathUtils.LoadSprite(tabs[i].Type == CurrentTab.Type
                    ? tabs[i].SelectedSprite
                    : tabs[i].NormalSprite);
            }
            ItemImage.sprite = PathUtils.LoadSprite(CurrentItem.SpriteName);
            BuyButtonImage.sprite = PathUtils.LoadSprite(hasCoins
                ? CurrentItem.BuyButtonSpriteName
                : CurrentItem.InsufficientBuyButtonSpriteName);
        }
    }
}
