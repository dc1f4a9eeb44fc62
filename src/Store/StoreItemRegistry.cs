/*
 * Builds the shop catalogue once, in the constructor, as an ordered list of StoreItem entries made
 * with a fluent builder. Each entry is assigned to a tab and given card and buy-button sprite
 * paths. Coin-priced entries set a local identifier and a coin price, while real-money entries set
 * an API identifier pair instead. Skins already held in the singleton item storage are left out,
 * so the list reflects ownership at construction time. Callers query the list by tab, by the tabs
 * ordered before one, or by id.
 */
using System.Collections.Generic;

namespace Store
{
    public class StoreItemRegistry
    {
        /// <summary>
        /// Resource path prefixes for shop sprites; the constructor writes each card sprite path
        /// out in full rather than joining it onto these.
        /// </summary>
        private const string BasePath = "ShopItems/";
        private const string GoldBasePath = "ShopItems/Gold/";
        private const string SkinsBasePath = "ShopItems/Themes/";
        private const string BoostsBasePath = "ShopItems/Boosts/";
        private const string ButtonsSpriteName = "ShopItems/Buttons/btn-buy-";
        private const string InsufficientButtonsSpriteName = "ShopItems/InsufficientButtons/btn-buy-ins-";

        /// <summary>
        /// Buy-button sprite paths for entries with an API identifier; each is used together with
        /// the InsufficientBuyButton constant of the same suffix.
        /// </summary>
        private const string BuyButton0099SpriteName = "ShopItems/Buttons/btn-buy-0-99";
        private const string BuyButton0299SpriteName = "ShopItems/Buttons/btn-buy-2-99";
        private const string BuyButton0499SpriteName = "ShopItems/Buttons/btn-buy-4-99";
        private const string BuyButton0999SpriteName = "ShopItems/Buttons/btn-buy-9-99";
        private const string BuyButton2999SpriteName = "ShopItems/Buttons/btn-buy-29-99";

        /// <summary>
        /// Buy-button sprite paths for coin-priced entries. The number in each name equals the
        /// SetPriceInCoins value of the entries that use it, e.g. 2500 for every 3-pack boost.
        /// </summary>
        private const string BuyButton2500GoldSpriteName = "ShopItems/Buttons/btn-buy-2500";
        private const string BuyButton3750GoldSpriteName = "ShopItems/Buttons/btn-buy-3750";
        private const string BuyButton6500GoldSpriteName = "ShopItems/Buttons/btn-buy-6500";
        private const string BuyButton10000GoldSpriteName = "ShopItems/Buttons/btn-buy-10000";
        private const string BuyButton12000GoldSpriteName = "ShopItems/Buttons/btn-buy-12000";
        private const string BuyButton15000GoldSpriteName = "ShopItems/Buttons/btn-buy-15000";

        /// <summary>
        /// Set through SetInsufficientBuyButtonSpriteName and matched one-to-one by suffix with the
        /// buy-button paths above.
        /// </summary>
        private const string InsufficientBuyButton0099SpriteName = "ShopItems/InsufficientButtons/btn-buy-ins-0-99";
        private const string InsufficientBuyButton0299SpriteName = "ShopItems/InsufficientButtons/btn-buy-ins-2-99";
        private const string InsufficientBuyButton0499SpriteName = "ShopItems/InsufficientButtons/btn-buy-ins-4-99";
        private const string InsufficientBuyButton0999SpriteName = "ShopItems/InsufficientButtons/btn-buy-ins-9-99";
        private const string InsufficientBuyButton2999SpriteName = "ShopItems/InsufficientButtons/btn-buy-ins-29-99";

        /// <summary>
        /// Same pairing for coin prices: an entry using BuyButton6500GoldSpriteName also takes
        /// InsufficientBuyButton6500GoldSpriteName.
        /// </summary>
        private const string InsufficientBuyButton2500GoldSpriteName =
            "ShopItems/InsufficientButtons/btn-buy-ins-2500";

        private const string InsufficientBuyButton3750GoldSpriteName =
            "ShopItems/InsufficientButtons/btn-buy-ins-3750";

        private const string InsufficientBuyButton6500GoldSpriteName =
            "ShopItems/InsufficientButtons/btn-buy-ins-6500";

        private const string InsufficientBuyButton10000GoldSpriteName =
            "ShopItems/InsufficientButtons/btn-buy-ins-10000";

        private const string InsufficientBuyButton12000GoldSpriteName =
            "ShopItems/InsufficientButtons/btn-buy-ins-12000";

        private const string InsufficientBuyButton15000GoldSpriteName =
            "ShopItems/InsufficientButtons/btn-buy-ins-15000";

        /// <summary>
        /// Taken from the singleton when the registry is constructed and read only by the
        /// constructor's HasItem checks.
        /// </summary>
        private readonly ItemStorage _itemStorage = Singleton<ItemStorage>.Instance;
        /// <summary>
        /// Holds entries in insertion order, which GetItemsForTab and GetItemsBeforeTab keep in
        /// their results.
        /// </summary>
        private readonly List<StoreItem> _items = new List<StoreItem>();

        /// <summary>
        /// Builds every entry eagerly. The skin entries depend on item storage at this moment, so a
        /// skin bought later still appears until a new registry is created.
        /// </summary>
        public StoreItemRegistry()
        {
            // The only Premium entry: sold through its API identifier with no coin price, marked
            // consumable, and given slot size 2, larger than the 1.5 set on skins.
            _items.Add(new StoreItem.Builder("starter_pack", TabType.Premium)
                .SetApiIdentifier("starter_pack", "starter_pack")
                .SetSlotSize(2)
                .SetSpriteName("ShopItems/Gold/card-starterpack")
                .SetBuyButtonSpriteName(BuyButton2999SpriteName)
                .SetInsufficientBuyButtonSpriteName(InsufficientBuyButton2999SpriteName)
                .SetIsItemConsumable(true)
                .Create());

            // Each skin is added only when item storage does not already hold an item with its id,
            // so an owned skin is left out of this registry's Skins tab.
            if (!_itemStorage.HasItem("Pixelart"))
                _items.Add(new StoreItem.Builder("Pixelart", TabType.Skins)
                    .SetLocalIdentifier("Pixelart")
                    .SetSpriteName("ShopItems/Themes/card-skin-darkpixel")
                    .SetBuyButtonSpriteName(BuyButton15000GoldSpriteName)
                    .SetInsufficientBuyButtonSpriteName(InsufficientBuyButton15000GoldSpriteName)
                    .SetPriceInCoins(15000)
                    .SetSlotSize(1.5f)
                    .Create());

            // Spacey costs 10000 coins, the cheapest skin here; its buy and insufficient sprites
            // use the 10000 pair.
            if (!_itemStorage.HasItem("Spacey"))
                _items.Add(new StoreItem.Builder("Spacey", TabType.Skins)
                    .SetLocalIdentifier("Spacey")
                    .SetSpriteName("ShopItems/Themes/card-skin-spacey")
                    .SetBuyButtonSpriteName(BuyButton10000GoldSpriteName)
                    .SetInsufficientBuyButtonSpriteName(InsufficientBuyButton10000GoldSpriteName)
                    .SetPriceInCoins(10000)
                    .SetSlotSize(1.5f)
                    .Create());

            // Vice and Sasquatch share the 12000 price and the same 12000 button sprites.
            if (!_itemStorage.HasItem("Vice"))
                _items.Add(new StoreItem.Builder("Vice", TabType.Skins)
                    .SetLocalIdentifier("Vice")
                    .SetSpriteName("ShopItems/Themes/card-skin-vice")
                    .SetBuyButtonSpriteName(BuyButton12000GoldSpriteName)
                    .SetInsufficientBuyButtonSpriteName(InsufficientBuyButton12000GoldSpriteName)
                    .SetPriceInCoins(12000)
                    .SetSlotSize(1.5f)
                    .Create());

            if (!_itemStorage.HasItem("Sasquatch"))
                _items.Add(new StoreItem.Builder("Sasquatch", TabType.Skins)
                    .SetLocalIdentifier("Sasquatch")
                    .SetSpriteName("ShopItems/Themes/card-skin-sasquatch")
                    .SetBuyButtonSpriteName(BuyButton12000GoldSpriteName)
                    .SetInsufficientBuyButtonSpriteName(InsufficientBuyButton12000GoldSpriteName)
                    .SetPriceInCoins(12000)
                    .SetSlotSize(1.5f)
                    .Create());

            // Sketch matches Pixelart at 15000 coins; skins appear in the tab in the order of
            // these Add calls, not by price.
            if (!_itemStorage.HasItem("Sketch"))
                _items.Add(new StoreItem.Builder("Sketch", TabType.Skins)
                    .SetLocalIdentifier("Sketch")
                    .SetSpriteName("ShopItems/Themes/card-skin-sketch")
                    .SetBuyButtonSpriteName(BuyButton15000GoldSpriteName)
                    .SetInsufficientBuyButtonSpriteName(InsufficientBuyButton15000GoldSpriteName)
                    .SetPriceInCoins(15000)
                    .SetSlotSize(1.5f)
                    .Create());

            // Shield, bullet and lightning each come in 3, 5 and 10 packs, all consumable and
            // coin-priced. Taking the id suffix as the pack size, the cost per unit is 2500/3 ≈
            // 833, then 3750/5 = 750, then 6500/10 = 650 coins, so larger packs cost less each.
            _items.Add(new StoreItem.Builder("shield-pack-3", TabType.Boosts)
                .SetLocalIdentifier("shield-pack-3")
                .SetSpriteName("ShopItems/Boosts/card-boost-shield-3")
                .SetBuyButtonSpriteName(BuyButton2500GoldSpriteName)
                .SetInsufficientBuyButtonSpriteName(InsufficientBuyButton2500GoldSpriteName)
                .SetPriceInCoins(2500)
                .SetIsItemConsumable(true)
                .Create());
            // The 5-pack tier uses the 3750 price and its matching button pair.
            _items.Add(new StoreItem.Builder("shield-pack-5", TabType.Boosts)
                .SetLocalIdentifier("shield-pack-5")
                .SetSpriteName("ShopItems/Boosts/card-boost-shield-5")
                .SetBuyButtonSpriteName(BuyButton3750GoldSpriteName)
                .SetInsufficientBuyButtonSpriteName(InsufficientBuyButton3750GoldSpriteName)
                .SetPriceInCoins(3750)
                .SetIsItemConsumable(true)
                .Create());
            // The 10-pack tier uses 6500; its id doubles as the local identifier, as on every
            // coin-priced entry.
            _items.Add(new StoreItem.Builder("shield-pack-10", TabType.Boosts)
                .SetLocalIdentifier("shield-pack-10")
                .SetSpriteName("ShopItems/Boosts/card-boost-shield-10")
                .SetBuyButtonSpriteName(BuyButton6500GoldSpriteName)
                .SetInsufficientBuyButtonSpriteName(InsufficientBuyButton6500GoldSpriteName)
                .SetPriceInCoins(6500)
                .SetIsItemConsumable(true)
                .Create());
            // Bullet packs repeat the shield tiers exactly, with only ids and card sprites
            // changed.
            _items.Add(new StoreItem.Builder("bullet-pack-3", TabType.Boosts)
                .SetLocalIdentifier("bullet-pack-3")
                .SetSpriteName("ShopItems/Boosts/card-boost-bullets-3")
                .SetBuyButtonSpriteName(BuyButton2500GoldSpriteName)
                .SetInsufficientBuyButtonSpriteName(InsufficientBuyButton2500GoldSpriteName)
                .SetPriceInCoins(2500)
                .SetIsItemConsumable(true)
                .Create());
            _items.Add(new StoreItem.Builder("bullet-pack-5", TabType.Boosts)
                .SetLocalIdentifier("bullet-pack-5")
                .SetSpriteName("ShopItems/Boosts/card-boost-bullets-5")
                .SetBuyButtonSpriteName(BuyButton3750GoldSpriteName)
                .SetInsufficientBuyButtonSpriteName(InsufficientBuyButton3750GoldSpriteName)
                .SetPriceInCoins(3750)
                .SetIsItemConsumable(true)
                .Create());
            _items.Add(new StoreItem.Builder("bullet-pack-10", TabType.Boosts)
                .SetLocalIdentifier("bullet-pack-10")
                .SetSpriteName("ShopItems/Boosts/card-boost-bullets-10")
                .SetBuyButtonSpriteName(BuyButton6500GoldSpriteName)
                .SetInsufficientBuyButtonSpriteName(InsufficientBuyButton6500GoldSpriteName)
                .SetPriceInCoins(6500)
                .SetIsItemConsumable(true)
                .Create());
            // Lightning packs repeat the same three tiers; entries in the same tab keep this order
            // in query results.
            _items.Add(new StoreItem.Builder("lightning-pack-3", TabType.Boosts)
                .SetLocalIdentifier("lightning-pack-3")
                .SetSpriteName("ShopItems/Boosts/card-boost-lightning-3")
                .SetBuyButtonSpriteName(BuyButton2500GoldSpriteName)
                .SetInsufficientBuyButtonSpriteName(InsufficientBuyButton2500GoldSpriteName)
                .SetPriceInCoins(2500)
                .SetIsItemConsumable(true)
                .Create());
            _items.Add(new StoreItem.Builder("lightning-pack-5", TabType.Boosts)
                .SetLocalIdentifier("lightning-pack-5")
                .SetSpriteName("ShopItems/Boosts/card-boost-lightning-5")
                .SetBuyButtonSpriteName(BuyButton3750GoldSpriteName)
                .SetInsufficientBuyButtonSpriteName(InsufficientBuyButton3750GoldSpriteName)
                .SetPriceInCoins(3750)
                .SetIsItemConsumable(true)
                .Create());
            _items.Add(new StoreItem.Builder("lightning-pack-10", TabType.Boosts)
                .SetLocalIdentifier("lightning-pack-10")
                .SetSpriteName("ShopItems/Boosts/card-boost-lightning-10")
                .SetBuyButtonSpriteName(BuyButton6500GoldSpriteName)
                .SetInsufficientBuyButtonSpriteName(InsufficientBuyButton6500GoldSpriteName)
                .SetPriceInCoins(6500)
                .SetIsItemConsumable(true)
                .Create());

            // Gold packs are real-money entries: an API identifier pair instead of a coin price,
            // consumable, and placed in the Coins tab.
            _items.Add(new StoreItem.Builder("gold_5000", TabType.Coins)
                .SetApiIdentifier("gold_5000", "gold_5000")
                .SetSpriteName("ShopItems/Gold/card-gold-5000")
                .SetBuyButtonSpriteName(BuyButton0299SpriteName)
                .SetInsufficientBuyButtonSpriteName(InsufficientBuyButton0299SpriteName)
                .SetIsItemConsumable(true)
                .Create());
            // Each larger gold pack uses the next buy-button sprite up: 0299, then 0499, then
            // 0999.
            _items.Add(new StoreItem.Builder("gold_15000", TabType.Coins)
                .SetApiIdentifier("gold_15000", "gold_15000")
                .SetSpriteName("ShopItems/Gold/card-gold-15000")
                .SetBuyButtonSpriteName(BuyButton0499SpriteName)
                .SetInsufficientBuyButtonSpriteName(InsufficientBuyButton0499SpriteName)
                .SetIsItemConsumable(true)
                .Create());
            _items.Add(new StoreItem.Builder("gold_45000", TabType.Coins)
                .SetApiIdentifier("gold_45000", "gold_45000")
                .SetSpriteName("ShopItems/Gold/card-gold-45000")
                .SetBuyButtonSpriteName(BuyButton0999SpriteName)
                .SetInsufficientBuyButtonSpriteName(InsufficientBuyButton0999SpriteName)
                .SetIsItemConsumable(true)
                .Create());

            // The no-ads entry is the final Coins item. Unlike the gold packs, it is not marked
            // consumable, and its two API identifiers differ from each other.
            var noAdsIdentifier = "";
            noAdsIdentifier = "no_ads";
            _items.Add(new StoreItem.Builder(noAdsIdentifier, TabType.Coins)
                .SetApiIdentifier("no_ads", "noAds")
                .SetSpriteName("ShopItems/NoAdsWindow")
                .SetBuyButtonSpriteName(BuyButton0299SpriteName)
                .SetInsufficientBuyButtonSpriteName(InsufficientBuyButton0299SpriteName)
                .Create());
        }

        /// <summary>
        /// Filters by exact tab match with List.FindAll and returns a new list, which is empty when
        /// no entry has that tab.
        /// </summary>
        public List<StoreItem> GetItemsForTab(TabType tabType)
        {
            return _items.FindAll(item => item.TabType == tabType);
        }

        /// <summary>
        /// Compares the enum's underlying integers, so the result depends on TabType's declared
        /// values, and the strict comparison leaves out the given tab's own items. For example, if
        /// Boosts were 2, items in tabs numbered 0 and 1 would be returned.
        /// </summary>
        public List<StoreItem> GetItemsBeforeTab(TabType tabType)
        {
            var tabTypeIndex = (int) tabType;
            return _items.FindAll(item => tabTypeIndex > (int) item.TabType);
        }

        /// <summary>
        /// Returns the first entry whose Id equals id by ordinal string equality; the constructor's
        /// ids are all distinct, so at most one can match.
        /// </summary>
        public StoreItem? GetItemForId(string id)
        {
            return _items.Find(item => id == item.Id);
        }
    }
}
