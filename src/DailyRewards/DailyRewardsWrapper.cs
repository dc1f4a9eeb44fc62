/*
 * Decides whether a daily reward is due, rolls one, shows it and grants it. Start loads the stored
 * next-reward time. On first run it stores now plus one hour. Otherwise, once that time has been
 * reached, Init rolls either a random skin or coins plus boosts, and SetupView builds the panel.
 * OnCollectPressed grants the rolled items, stores the next time as now plus one day, schedules a
 * matching Android notification, plays the collect animations and makes DailyRewardsCounter reload
 * the stored time.
 */
using System;
using Core.Animations.ScaleIn;
using Core.Events;
using Core.Extensions;
using Core.Preferences;
using Store;
using Unity.Notifications.Android;
using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;

namespace DailyRewards
{
    public class DailyRewardsWrapper : MonoBehaviour
    {
        private readonly Random _random = new Random();
        private StoreItemRegistry _storeItemRegistry;
        
        public StringPreference LastDailyRewardTime;
        public GameEvent InitializedEvent;

        public Image SkinImage;
        public Text CoinText;

        public GameObject BoostDailyRewardPrefab;
        public Transform DailyRewardContainer;

        public GameObject CoinDailyReward;
        public Sprite ShieldSprite;
        public Sprite BulletSprite;
        public Sprite LightningSprite;
        
        /// <summary>
        /// Coin balance when the panel started; it is the start value of the coin fill animation.
        /// </summary>
        private int _coinsAtStart;

        /// <summary>
        /// The rolled reward. These counters are only ever incremented here and are granted as they
        /// stand on collect.
        /// </summary>
        private int _coins;
        private int _shieldBoostCount;
        private int _bulletBoostCount;
        private int _lightningBoostCount;
        private StoreItem _skinStoreItem;

        private GameObject _shieldDailyReward;
        private GameObject _bulletDailyReward;
        private GameObject _lightningDailyReward;

        private void Start()
        {
            _coinsAtStart = ItemStorage.Instance.CoinCountPreference.GetValue();
            _storeItemRegistry = new StoreItemRegistry();

            var myTime = DateTime.Now;
            var lastDailyRewardTime = LastDailyRewardTime.GetValue();
            // Parsing before the "0" check still works for the first run, because "0" parses to
            // zero ticks and gives a valid date that is replaced below.
            var newTime = DateTime.FromBinary(long.Parse(lastDailyRewardTime));

            if (lastDailyRewardTime == "0")
            {
                // On first run the first reward becomes due one hour from now, so newTime lies in
                // the future and Init is skipped.
                newTime = SaveDailyRewardTime(true);
                UpdateDailyRewardsCounter();
            }

            var timeSpan = newTime.Subtract(myTime);
            // Seconds are ignored, so a remaining time under one minute, such as 45 seconds,
            // already counts as due.
            if (timeSpan.Days <= 0 && timeSpan.Hours <= 0 && timeSpan.Minutes <= 0)
            {
                Init();
            }
        }
        
        private void Update()
        {
        }

        public void Init()
        {
            // A value in 0..100 compared with 0.7 gives about a 0.7 percent chance of a skin, and
            // only when the Skins tab has any items.
            if (UnityEngine.Random.Range(0f, 100f) <= 0.7f &&
                _storeItemRegistry.GetItemsForTab(TabType.Skins).Count > 0)
            {
                InitWithRandomSkin();
            }
            else
            {
                InitWithCoinsAndBoosts();
            }

            SetupView();
        }

        public void OnCollectPressed()
        {
            GiveRewards();
            ScheduleNotification();
            StartCollectAnimation();
            // Must follow GiveRewards so the counter reads the newly stored time.
            UpdateDailyRewardsCounter();
        }

        private void InitWithRandomSkin()
        {
            var itemsForTab = _storeItemRegistry.GetItemsForTab(TabType.Skins);
            var i = _random.Next(itemsForTab.Count);
            _skinStoreItem = itemsForTab[i];
        }

        private void InitWithCoinsAndBoosts()
        {
            // The integer Range excludes its upper bound, so coins run from 251 to 298.
            _coins = UnityEngine.Random.Range(251, 299);

            // Rolls one to three boosts, each going to shield, bullet or lightning with equal
            // odds; two rolls of 2 give a lightning count of 2.
            var numberOfBoosts = _random.Next(1, 4);
            for (var i = 0; i < numberOfBoosts; i++)
            {
                switch (_random.Next(0, 3))
                {
                    case 0:
                        _shieldBoostCount++;
                        break;
                    case 1:
                        _bulletBoostCount++;
                        break;
                    case 2:
                        _lightningBoostCount++;
                        break;
                }
            }
        }

        private void SetupView()
        {
            // Drops reward tiles built by an earlier SetupView, so a repeated Init does not stack
            // duplicates.
            if(_shieldDailyReward != null)
            {
                Destroy(_shieldDailyReward);
            }
            if (_bulletDailyReward != null)
            {
                Destroy(_bulletDailyReward);
            }
            if (_lightningDailyReward != null)
            {
                Destroy(_lightningDailyReward);
            }
            
            InitializedEvent.Raise();
            // A skin reward replaces the coin and boost container. Otherwise the container is
            // shown and the skin image is cleared.
            if (!string.IsNullOrWhiteSpace(_skinStoreItem.SpriteName))
            {
                SkinImage.sprite = PathUtils.LoadSprite(_skinStoreItem.SpriteName);
                SkinImage.gameObject.SetActive(true);
                DailyRewardContainer.gameObject.SetActive(false);
            }
            else
            {
                SkinImage.sprite = null;
                SkinImage.gameObject.SetActive(false);
                DailyRewardContainer.gameObject.SetActive(true);
            }

            // Coins
            CoinText.text = _coins.ToString();

            // Boosts
            if (_shieldBoostCount > 0)
            {
                _shieldDailyReward = Instantiate(BoostDailyRewardPrefab);
                _shieldDailyReward.GetComponentInChildren<Image>().sprite = ShieldSprite;
                // Passing false keeps the prefab's local layout values, rather than its world
                // position, when attaching it to the container.
                _shieldDailyReward.transform.SetParent(DailyRewardContainer, false);
                _shieldDailyReward.GetComponentInChildren<Text>().text = _shieldBoostCount.ToString();
            }

            if (_bulletBoostCount > 0)
            {
                _bulletDailyReward = Instantiate(BoostDailyRewardPrefab);
                _bulletDailyReward.GetComponentInChildren<Image>().sprite = BulletSprite;
                _bulletDailyReward.transform.SetParent(DailyRewardContainer, false);
                _bulletDailyReward.GetComponentInChildren<Text>().text = _bulletBoostCount.ToString();
            }

            if (_lightningBoostCount > 0)
            {
                _lightningDailyReward = Instantiate(BoostDailyRewardPrefab);
                _lightningDailyReward.GetComponentInChildren<Image>().sprite = LightningSprite;
                _lightningDailyReward.transform.SetParent(DailyRewardContainer, false);
                _lightningDailyReward.GetComponentInChildren<Text>().text = _lightningBoostCount.ToString();
            }
        }

        private void GiveRewards()
        {
            var itemStorage = ItemStorage.Instance;
            
            // A skin is granted as one unit of its local item id. Coins and all three boost counts
            // are added either way, zero counts included.
            var identifier = _skinStoreItem.Identifier;
            if (identifier != null)
            {
                var localIdentifier = identifier as Identifier.Local;
                itemStorage.ApplyChangeToItemCount(localIdentifier.Id, 1);
            }

            itemStorage.AddCoins(_coins);

            itemStorage.ApplyChangeToItemCount("shield-boost", _shieldBoostCount);
            itemStorage.ApplyChangeToItemCount("bullet-boost", _bulletBoostCount);
            itemStorage.ApplyChangeToItemCount("lightning-boost", _lightningBoostCount);

            // Stores the next reward as one day from now, which DailyRewardsCounter then counts
            // down to.
            SaveDailyRewardTime(false);
        }

        private DateTime SaveDailyRewardTime(bool isFirstTime)
        {
            var myTime = DateTime.Now;

            if (isFirstTime)
            {
                myTime = myTime.AddHours(1);
            }
            else
            {
                myTime = myTime.AddDays(1);
            }
            
            // Saved as ToBinary text, the form that Start and DailyRewardsCounter parse back with
            // FromBinary.
            LastDailyRewardTime.SetValue(myTime.ToBinary().ToString());
            return myTime;
        }

        private void ScheduleNotification()
        {
            var title = "AeroAttack";
            var message = "YOUR FREE DAILY REWARD IS READY. Don't forget to claim it!";
            
            var c = new AndroidNotificationChannel()
            {
                Id = "aero_channel_id",
                Name = "Default Channel",
                Importance = Importance.High,
                Description = "Generic notification"
            };
            // The channel has to be registered under the same id that SendNotification is given.
            AndroidNotificationCenter.RegisterNotificationChannel(c);
                       
            var notification = new AndroidNotification();
            notification.Title = title;
            notification.Text = message;
            // Fires one day out, in step with the next reward time stored by GiveRewards.
            notification.FireTime = System.DateTime.Now.AddDays(1);
            notification.SmallIcon = "icon_0";
            notification.LargeIcon = "icon_1";
            AndroidNotificationCenter.SendNotification(notification, "aero_channel_id");
        }
        
        private void StartCollectAnimation()
        {
            var scaleInAnimation = GetComponentsInChildren<ScaleInAnimation>();
            foreach (var scaleIn in scaleInAnimation)
            {
                scaleIn.Execute();
            }

            // Animates the coin display from the balance at Start to that balance plus the rolled
            // coins.
            FindObjectOfType<CoinFillAnimation>()
                .Animate(_coinsAtStart, _coinsAtStart + _coins);
        }

        private void UpdateDailyRewardsCounter()
        {
            // Skipped when the scene has no counter.
            var dailyRewardsCounter = FindObjectOfType<DailyRewardsCounter>();
            if (dailyRewardsCounter != null)
            {
                dailyRewardsCounter.UpdateRewardTime();
            }
        }
    }
}
