/*
 * Buys one store item either through the injected store API or locally with in-game coins. Buy
 * picks the path from the item's identifier type. The API path passes the item id and callback to
 * IStoreApi. The local path checks the coin balance and hands a confirm callback to the scene's
 * confirmation wrapper; only when the player confirms does it deduct coins, credit the item and
 * call the success callback. Pack ids map to a boost item plus a count, no_ads sets a flag, and
 * any other id adds one unit under its own id.
 */
using System;
using Core.Events;
using UnityEngine;

namespace Store {
    public class BuyStoreItem {
        private readonly IStoreApi _storeApi;
        private readonly StoreItem _storeItem;

        public BuyStoreItem(IStoreApi storeApi, StoreItem storeItem) {
            _storeApi = storeApi;
            _storeItem = storeItem;
        }

        public void Buy(Action onSuccessful) {
            // Identifier.GetType here is the store's own enum method, not System.Object.GetType,
            // so the switch compares against Identifier.Type values.
            switch (_storeItem.Identifier.GetType()) {
                case Identifier.Type.Api:
                    BuyViaApi(onSuccessful);
                    break;
                case Identifier.Type.Local:
                    BuyLocaly(onSuccessful);
                    break;
                default:
                    // Reached only if a new Identifier.Type value is added without a matching
                    // branch here.
                    throw new ArgumentOutOfRangeException();
            }
        }

        public void BuyViaApi(Action onSuccessful) {
            _storeApi.BuyProduct(_storeItem.Id, onSuccessful);
        }

        public void BuyLocaly(Action onSuccessful) {
            var itemStorage = ItemStorage.Instance;
            var price = _storeItem.PriceInCoins;

            // When the balance is below the price nothing happens: no dialog is initialised and
            // onSuccessful is never called, so callers get no failure signal.
            if (itemStorage.CoinCountPreference.GetValue() >= price) {
                var storeConfirmationWrapper = UnityEngine.Object.FindObjectOfType<StoreConfirmationWrapper>();
                // Everything in this callback runs only when the wrapper's OnConfirmPressed is
                // invoked, so coins leave the balance after confirmation, not when the dialog
                // opens.
                storeConfirmationWrapper.Init(() => {
                    // The cast relies on Buy routing here only for Local identifiers.
                    var identifier = _storeItem.Identifier as Identifier.Local;

                    itemStorage.RemoveCoins(price);
                    Debug.Log("Localy bought item with id: " + identifier.Id);

                    // Ids are compared ordinally; for example bullet-pack-5 adds 5 to the
                    // bullet-boost count rather than 1 to bullet-pack-5.
                    if (string.Equals(identifier.Id, "shield-pack-3", StringComparison.Ordinal)) {
                        ProcessShieldBoostPack(itemStorage, 3);
                    }
                    else if (string.Equals(identifier.Id, "shield-pack-5", StringComparison.Ordinal)) {
                        ProcessShieldBoostPack(itemStorage, 5);
                    }
                    else if (string.Equals(identifier.Id, "shield-pack-10", StringComparison.Ordinal)) {
                        ProcessShieldBoostPack(itemStorage, 10);
                    }
                    else if (string.Equals(identifier.Id, "bullet-pack-3", StringComparison.Ordinal)) {
                        ProcessBulletBoostPack(itemStorage, 3);
                    }
                    else if (string.Equals(identifier.Id, "bullet-pack-5", StringComparison.Ordinal)) {
                        ProcessBulletBoostPack(itemStorage, 5);
                    }
                    else if (string.Equals(identifier.Id, "bullet-pack-10", StringComparison.Ordinal)) {
                        ProcessBulletBoostPack(itemStorage, 10);
                    }
                    else if (string.Equals(identifier.Id, "lightning-pack-3", StringComparison.Ordinal)) {
                        ProcessLightningBoostPack(itemStorage, 3);
                    }
                    else if (string.Equals(identifier.Id, "lightning-pack-5", StringComparison.Ordinal)) {
                        ProcessLightningBoostPack(itemStorage, 5);
                    }
                    else if (string.Equals(identifier.Id, "lightning-pack-10", StringComparison.Ordinal)) {
                        ProcessLightningBoostPack(itemStorage, 10);
                    }
                    else if (string.Equals(identifier.Id, "no_ads", StringComparison.Ordinal)) {
                        ProcessNoAds();
                    }
                    else {
                        itemStorage.ApplyChangeToItemCount(identifier.Id, 1);
                    }
                    onSuccessful.Invoke();
                });
            }
        }

        private void ProcessShieldBoostPack(ItemStorage itemStorage, int amountInPack) {
            itemStorage.ApplyChangeToItemCount("shield-boost", amountInPack);
        }

        private void ProcessBulletBoostPack(ItemStorage itemStorage, int amountInPack) {
            itemStorage.ApplyChangeToItemCount("bullet-boost", amountInPack);
        }

        private void ProcessLightningBoostPack(ItemStorage itemStorage, int amountInPack) {
            itemStorage.ApplyChangeToItemCount("lightning-boost", amountInPack);
        }

        private void ProcessNoAds() {
            NoAdsProvider.Instance.Get().SetValue(true);
        }
    }
}
