/*
 * Tests the inventory screen, wired to the same store objects the store tests build. LoadInventory
 * sets the coins and builds a store, an item overview, an inventory with six empty slots and a
 * shield stock view; it then waits a frame and calls OnVisible, which fills the slots. The
 * GameEvents that the inventory and stock view raise are counted into _pressed, _lockedPressed and
 * _closed, so each test can assert how often a press reached them. Slots are read by child order
 * under ItemContainer.
 */
using Core.Events;
using Core.UI;
using Inventory;
using Store;
using Theme;
using Theme.Hook;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InventoryTests : SceneTest
{
    private StoreController _store;
    private InventoryController _inventory;
    private InventoryItemOverviewController _overview;
    private InventoryBoostView _boostView;
    /// <summary>
    /// Counters raised by the events created in Event; each fresh test instance starts them at 0.
    /// </summary>
    private int _pressed, _lockedPressed, _closed;

    private void LoadInventory(int coins)
    {
        Scene.CoinCount.SetValue(coins);
        EngineHost.LoadScene(() =>
        {
            _store = StoreTests.BuildStore(Scene, () => { });
            _overview = StoreTests.Add<InventoryItemOverviewController>("Overview");
            _overview.BackgroundImage = StoreTests.Add<Image>("OverviewBackground");
            _overview.ThemeNamePreference = Scene.ThemeName;
            _overview.OnCloseInventoryItemOverviewEvent = ScriptableObject.CreateInstance<GameEvent>();
            _inventory = StoreTests.Add<InventoryController>("Inventory");
            _inventory.StoreController = _store;
            _inventory.InventoryItemOverviewController = _overview;
            _inventory.OnInventoryItemPressedEvent = Event(() => _pressed++);
            _inventory.OnLockedInventoryItemPressedEvent = Event(() => _lockedPressed++);
            _inventory.ItemContainer = new GameObject("ItemContainer").transform;
            // Six slot views with images, parented in order so that Slot(i) reaches the i-th one.
            for (var i = 0; i < 6; i++)
            {
                var slot = StoreTests.Add<InventoryItemView>("Slot" + i);
                slot.gameObject.AddComponent<Image>();
                slot.transform.SetParent(_inventory.ItemContainer);
            }

            _boostView = StoreTests.Add<InventoryBoostView>("ShieldStock");
            _boostView.gameObject.AddComponent<Image>();
            _boostView.gameObject.AddComponent<AeroButton>();
            _boostView.Type = PickupComponent.PickupType.Shield;
            _boostView.AvailableSprite = Resources.Load<Sprite>("available");
            _boostView.ItemCountText = StoreTests.Add<Text>("Count");
            _boostView.CloseInventoryEvent = Event(() => _closed++);
        });
        Frames(1);
        _inventory.OnVisible();
    }

    private static GameEvent Event(System.Action onRaised)
    {
        var gameEvent = ScriptableObject.CreateInstance<GameEvent>();
        GameScene.Listen(gameEvent, onRaised);
        return gameEvent;
    }

    private InventoryItemView Slot(int index) => _inventory.ItemContainer.GetChild(index).GetComponent<InventoryItemView>();

    private string SlotSprite(int index) => Slot(index).GetComponent<Image>().sprite.name;

    [Fact]
    public void DefaultIsOwnedAndLockedViceOpensTheStoreAtVice()
    {
        LoadInventory(0);
        // With no coins, slot 0 shows the owned theme's thumbnail and slot 1 shows a -bw variant,
        // which the slot drops once the theme is bought.
        Assert.Equal("Inventory/theme-original-thumbnail", SlotSprite(0));
        Assert.Equal("Inventory/theme-darkpixel-thumbnail-bw", SlotSprite(1));
        Slot(0).OnPress();
        Assert.Equal("Inventory/card-1", _overview.BackgroundImage.sprite.name);
        Assert.False(_store.StoreScreen.activeSelf);

        // A locked slot raises only the locked-press event and opens the store at Vice, position 3
        // of the Skins tab.
        Slot(3).OnPress();
        Assert.Equal(1, _lockedPressed);
        Assert.True(_store.StoreScreen.activeSelf);
        Assert.Equal("Vice", _store.CurrentItem.Id);
        Assert.Equal(TabType.Skins, _store.CurrentTab.Type);
        Assert.Equal(3, _store.CurrentItemPosition);
    }

    [Fact]
    public void BoostStockShowsAndItsPressOpensTheStoreAtItsPack()
    {
        LoadInventory(0);
        // Three shields are put in stock; the view shows the count on the next frame.
        ItemStorage.Instance.ApplyChangeToItemCount("shield-boost", 3);
        Frames(1);
        Assert.Equal("3", _boostView.ItemCountText.text);
        Assert.Same(_boostView.AvailableSprite, _boostView.GetComponent<Image>().sprite);

        _boostView.GetComponent<AeroButton>().Press();
        Assert.Equal(1, _closed);
        Assert.True(_store.StoreScreen.activeSelf);
        Assert.Equal("shield-pack-3", _store.CurrentItem.Id);
        // Position 6 is the first pack after the starter pack and the five themes.
        Assert.Equal(6, _store.CurrentItemPosition);
    }

    [Fact]
    public void BoughtPixelartUnlocksAndActivatingItLoadsItInTheNextMatch()
    {
        // 15000 coins are exactly the theme's price, as the store tests show by reaching 0.
        LoadInventory(15000);
        Slot(1).OnPress();
        Assert.Equal("Pixelart", _store.CurrentItem.Id);
        _store.OnBuyPressed();
        StoreTests.Confirm();

        // The inventory is shown again: the slot is unlocked and keeps a single press handler.
        _inventory.OnVisible();
        Assert.Equal("Inventory/theme-darkpixel-thumbnail", SlotSprite(1));
        Slot(1).OnPress();
        Assert.Equal(1, _pressed);
        Assert.Equal("Inventory/card-2", _overview.BackgroundImage.sprite.name);
        // Activating from the overview stores the theme's id in the ThemeName preference. The next
        // Load reads it to pick the theme and its background sprites.
        _overview.OnActivated();
        Assert.Equal("Pixelart", Scene.ThemeName.GetValue());

        Load();
        Assert.Equal("Pixelart", ThemeController.Instance.CurrentTheme.Id);
        Assert.Equal("PixelArt/Background/Trees", Object.FindObjectOfType<BackgroundHook>().SpriteRenderer.sprite.name);
    }
}
