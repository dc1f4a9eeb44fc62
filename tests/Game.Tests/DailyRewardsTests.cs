/*
 * Builds a menu scene by hand: item storage, menu stack, coin fill animation, daily reward wrapper
 * and countdown counter. All of them share one reward-time preference, which holds a DateTime in
 * ToBinary form. Random is seeded before each load, so the reward roll repeats. The tests check
 * three cases. A first launch sets the next reward an hour away. Collecting a due reward adds
 * coins and boosts, moves the next reward a day on and schedules one notification. One seed grants
 * an unowned theme instead of coins and boosts.
 */
using System;
using System.Linq;
using Core.Events;
using Core.Preferences;
using Core.Sets;
using DailyRewards;
using MenuStack;
using Store;
using Unity.Notifications.Android;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DailyRewardsTests : SceneTest
{
    private static readonly string[] Boosts = { "shield-boost", "bullet-boost", "lightning-boost" };
    private static readonly string[] Themes = { "Pixelart", "Spacey", "Vice", "Sasquatch", "Sketch" };

    private readonly StringPreference _rewardTime = ScriptableObject.CreateInstance<StringPreference>();
    private DailyRewardsWrapper _wrapper;
    private DailyRewardsCounter _counter;
    private ItemStorage _storage;

    public DailyRewardsTests()
    {
        _rewardTime.Key = "LastDailyRewardTime";
        _rewardTime.DefaultValue = "0";
        // xUnit builds a new instance for each test, so this gives every test an empty list of
        // scheduled notifications.
        AndroidNotificationCenter.ScheduledNotifications.Clear();
    }

    /// <summary>The menu with its daily reward, counter, coin counter and menu stack, seeded for the roll.</summary>
    private void OpenMenu(int seed)
    {
        // Seeding before the load means any rolls made while the scene loads use this seed.
        UnityEngine.Random.InitState(seed);
        EngineHost.LoadScene(() =>
        {
            _storage = new GameObject("ItemStorage").AddComponent<ItemStorage>();
            _storage.CoinCountPreference = Scene.CoinCount;
            var menuStack = new GameObject("MenuStack").AddComponent<MenuStackWrapper>();
            menuStack.Panel = new GameObject("Panel");
            menuStack.MenuStack = ScriptableObject.CreateInstance<GameObjectRuntimeSet>();
            var coinFill = new GameObject("CoinFill").AddComponent<CoinFillAnimation>();
            coinFill.CountText = coinFill.gameObject.AddComponent<Text>();
            coinFill.CoinImage = new GameObject("Coin").AddComponent<Image>();

            _wrapper = new GameObject("DailyRewards").AddComponent<DailyRewardsWrapper>();
            _wrapper.LastDailyRewardTime = _rewardTime;
            _wrapper.InitializedEvent = ScriptableObject.CreateInstance<GameEvent>();
            _wrapper.SkinImage = new GameObject("Skin").AddComponent<Image>();
            _wrapper.CoinText = new GameObject("Coins").AddComponent<Text>();
            _wrapper.DailyRewardContainer = new GameObject("Container").transform;
            var prefab = EngineHost.CreatePrefab("BoostDailyReward");
            // The prefab gets an Image child and a Text child, in that order.
            new GameObject("Icon").AddComponent<Image>().transform.SetParent(prefab.transform);
            new GameObject("Count").AddComponent<Text>().transform.SetParent(prefab.transform);
            _wrapper.BoostDailyRewardPrefab = prefab;

            _counter = new GameObject("Counter").AddComponent<DailyRewardsCounter>();
            _counter.LastDailyRewardTime = _rewardTime;
            _counter.Text = _counter.gameObject.AddComponent<Text>();
            _counter.CounterText = new GameObject("CounterText").AddComponent<Text>();
        });
        Frames(1);
    }

    /// <summary>
    /// This reads the stored binary form back into the time of the next reward.
    /// </summary>
    private DateTime NextReward => DateTime.FromBinary(long.Parse(_rewardTime.GetValue()));

    /// <summary>
    /// This is the total stock of the three boost items, so it cannot tell which boost was granted.
    /// </summary>
    private int BoostStock => Boosts.Sum(_storage.GetItemCount);

    [Fact]
    public void FirstLaunchShowsTheNextRewardAnHourAway()
    {
        OpenMenu(0);
        // Only a moment has passed since the next reward was set an hour ahead, so the countdown
        // reads 00:59 and some seconds. No reward is due, so no coin amount is shown.
        Assert.InRange(NextReward, DateTime.Now.AddMinutes(59), DateTime.Now.AddHours(1));
        Assert.StartsWith("00:59:", _counter.CounterText.text);
        Assert.Equal("", _wrapper.CoinText.text);
    }

    [Fact]
    public void DueRewardCollectedAddsCoinsAndBoostsAndMovesTheNextOneADayOn()
    {
        // A reward time five minutes in the past makes the reward due when the menu opens.
        _rewardTime.SetValue(DateTime.Now.AddMinutes(-5).ToBinary().ToString());
        Scene.CoinCount.SetValue(1000);
        OpenMenu(0);
        int coins = int.Parse(_wrapper.CoinText.text);
        // With seed 0, the coin offer falls between 251 and 298, and nothing is granted until
        // collection.
        Assert.InRange(coins, 251, 298);
        Assert.Equal(0, BoostStock);

        _wrapper.OnCollectPressed();
        // The 90 frames let the coin fill animation finish, so its text shows the new total.
        Frames(90);
        Assert.Equal(1000 + coins, Scene.CoinCount.GetValue());
        Assert.InRange(BoostStock, 1, 3);
        Assert.Equal((1000 + coins).ToString(), UnityEngine.Object.FindObjectOfType<CoinFillAnimation>().CountText.text);
        // The next reward and the notification's fire time both lie about a day ahead, and the
        // countdown starts at 23:59.
        Assert.InRange(NextReward, DateTime.Now.AddHours(23), DateTime.Now.AddDays(1));
        Assert.StartsWith("23:59:", _counter.CounterText.text);
        var notification = Assert.Single(AndroidNotificationCenter.ScheduledNotifications);
        Assert.InRange(notification.FireTime, DateTime.Now.AddHours(23), DateTime.Now.AddDays(1));
    }

    [Fact]
    public void RareRollGrantsAnUnownedThemeInstead()
    {
        _rewardTime.SetValue(DateTime.Now.AddMinutes(-5).ToBinary().ToString());
        OpenMenu(146);
        // With seed 146, the skin image is shown and the boost reward container is hidden.
        Assert.True(_wrapper.SkinImage.gameObject.activeSelf);
        Assert.False(_wrapper.DailyRewardContainer.gameObject.activeSelf);

        _wrapper.OnCollectPressed();
        // Exactly one of the five themes becomes owned, and neither coins nor boosts are added.
        Assert.Equal(1, Themes.Count(_storage.HasItem));
        Assert.Equal(0, Scene.CoinCount.GetValue());
        Assert.Equal(0, BoostStock);
    }
}
