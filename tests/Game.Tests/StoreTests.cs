/*
 * Tests the store, built from the same objects as the menu scene: item storage on the coin
 * preferences, the no-ads provider, the platform store provider, the confirmation dialog, and the
 * store controller with its images. Coin purchases go through the confirmation dialog, counted by
 * _asked when its initialized event fires, and take effect only on Confirm. Platform purchases
 * depend on the static PlatformBilling.PurchasesSucceed flag and skip the dialog. Buy navigates to
 * an item and presses buy; Stock reads the singleton ItemStorage.
 */
using System;
using Billing;
using Core.Events;
using Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : SceneTest
{
    private StoreController _store;
    private RestoreNonConsumables _restore;
    private int _asked;

    /// <summary>The menu's store objects as its scene holds them; call inside a scene build.</summary>
    internal static StoreController BuildStore(GameScene scene, Action onAsked)
    {
        var storage = Add<ItemStorage>("ItemStorage");
        storage.CoinCountPreference = scene.CoinCount;
        storage.CoinCountAtMatchStartPreference = scene.CoinCountAtMatchStart;
        Add<NoAdsProvider>("NoAdsProvider").NoAdsFulfillmentPreference = scene.NoAdsFulfillment;
        Add<StoreApiProvider>("StoreApiProvider");
        var confirmation = Add<StoreConfirmationWrapper>("StoreConfirmation");
        confirmation.InitializedEvent = ScriptableObject.CreateInstance<GameEvent>();
        // The dialog's initialized event calls onAsked, which tests use to count how often
        // confirmation was asked.
        GameScene.Listen(confirmation.InitializedEvent, onAsked);
        var store = Add<StoreController>("Store");
        store.StoreScreen = new GameObject("StoreScreen");
        store.StoreScreen.SetActive(false);
        // Tab order is Premium, Skins, Boosts, Coins, so TabImages[3] is the coins tab and
        // TabImages[1] the skins tab.
        store.TabImages = new[] { Add<Image>("Premium"), Add<Image>("Skins"), Add<Image>("Boosts"), Add<Image>("Coins") };
        store.ItemImage = Add<Image>("Item");
        store.BuyButtonImage = Add<Image>("BuyButton");
        return store;
    }

    internal static T Add<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>The player taps the dialog's confirm button.</summary>
    internal static void Confirm()
    {
        // Finds the one dialog in the scene, so call it only after a build.
        UnityEngine.Object.FindObjectOfType<StoreConfirmationWrapper>().OnConfirmPressed();
    }

    private void LoadStore(int coins)
    {
        Scene.CoinCount.SetValue(coins);
        EngineHost.LoadScene(() =>
        {
            _store = BuildStore(Scene, () => _asked++);
            _restore = Add<RestoreNonConsumables>("RestoreButton");
        });
        Frames(1);
    }

    private void Buy(string id)
    {
        // Passing true opens the store screen at the item, as the navigation test shows.
        _store.NavigateToItemWithId(id, true);
        _store.OnBuyPressed();
    }

    private static int Stock(string id) => ItemStorage.Instance.GetItemCount(id);

    [Fact]
    public void CoinPurchaseWaitsForConfirmationThenTakesThePriceAndAddsTheStock()
    {
        LoadStore(20000);
        Buy("shield-pack-3");
        Assert.Equal(1, _asked);
        Assert.Equal(20000, Scene.CoinCount.GetValue());
        Confirm();
        // The pack costs 2500, so 20000 - 2500 = 17500, and its three shields go to the
        // shield-boost stock.
        Assert.Equal(17500, Scene.CoinCount.GetValue());
        Assert.Equal(3, Stock("shield-boost"));
    }

    [Fact]
    public void ShortOfCoinsNothingIsAskedOrChanged()
    {
        LoadStore(1000);
        Buy("Sketch");
        Assert.Equal(0, _asked);
        Assert.Equal(1000, Scene.CoinCount.GetValue());
        Assert.Equal(0, Stock("Sketch"));
        // Sketch costs 15000, so the buy button shows the insufficient variant with that price.
        Assert.Equal("ShopItems/InsufficientButtons/btn-buy-ins-15000", _store.BuyButtonImage.sprite.name);
    }

    [Fact]
    public void UnpaidPlatformPurchaseChangesNothing()
    {
        LoadStore(100);
        // With PurchasesSucceed not set, the platform purchase is not paid and no dialog is asked.
        Buy("gold_5000");
        Assert.Equal(0, _asked);
        Assert.Equal(100, Scene.CoinCount.GetValue());
    }

    [Fact]
    public void PaidPurchasesGrantByProductIdAndRestoreRegrantsOnlyNonConsumables()
    {
        LoadStore(100);
        PlatformBilling.PurchasesSucceed = true;
        try
        {
            Buy("gold_5000");
            Buy("no_ads");
            // Cleared right after, so the restore below cannot buy anything new.
            PlatformBilling.PurchasesSucceed = false;
            Assert.Equal(5100, Scene.CoinCount.GetValue());
            Assert.True(Scene.NoAdsFulfillment.GetValue());
            Assert.Equal(0, _asked);

            // A new install: the preferences are gone, the platform still knows what was bought.
            Scene.NoAdsFulfillment.SetValue(false);
            Scene.CoinCount.SetValue(0);
            _restore.OnClick();
            Assert.True(Scene.NoAdsFulfillment.GetValue());
            // Restore gives the no-ads back but not the 5000 coins, which were consumable.
            Assert.Equal(0, Scene.CoinCount.GetValue());
        }
        finally
        {
            // The flag is static, so finally clears it even when an assertion fails, and later
            // tests see unpaid purchases.
            PlatformBilling.PurchasesSucceed = false;
        }
    }

    [Fact]
    public void NavigatingOpensTheStoreAtTheItemsTabAndPosition()
    {
        LoadStore(0);
        _store.NavigateToItemWithId("gold_15000", true);
        Assert.True(_store.StoreScreen.activeSelf);
        Assert.Equal(TabType.Coins, _store.CurrentTab.Type);
        // starter_pack, five themes and nine boost packs come first.
        Assert.Equal(16, _store.CurrentItemPosition);
        Assert.Equal("ShopItems/Buttons/btn-coins-active", _store.TabImages[3].sprite.name);
        Assert.Equal("ShopItems/Buttons/btn-skins-inactive", _store.TabImages[1].sprite.name);
        Assert.Equal("ShopItems/Gold/card-gold-15000", _store.ItemImage.sprite.name);
    }

    [Fact]
    public void CoinsEqualToThePriceBuyThePackAndThenFallShort()
    {
        LoadStore(3750);
        Buy("bullet-pack-5");
        Confirm();
        // Coins equal to the 3750 price are enough; after paying, 0 coins fall short of another
        // pack.
        Assert.Equal(0, Scene.CoinCount.GetValue());
        Assert.Equal(5, Stock("bullet-boost"));
        Assert.Equal("ShopItems/InsufficientButtons/btn-buy-ins-3750", _store.BuyButtonImage.sprite.name);
    }

    [Fact]
    public void BoughtThemeIsOwnedAndLeavesTheSkinsTab()
    {
        LoadStore(15000);
        Buy("Pixelart");
        Confirm();
        Assert.Equal(0, Scene.CoinCount.GetValue());
        Assert.True(ItemStorage.Instance.HasItem("Pixelart"));
        _store.NavigateToItemWithId("Vice", false);
        // Vice sits at 3 while Pixelart is unbought; the owned theme leaves the Skins list, which
        // moves Vice to 2.
        Assert.Equal(2, _store.CurrentItemPosition);
    }
}
