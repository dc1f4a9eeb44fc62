/*
 * Buys a product through the billing service and, only when the purchase reports success, grants
 * it and runs the caller's callback; on failure it logs and does neither. Restoring grants each
 * product the billing service lists as owned. Grant maps three coin-pack ids to coin amounts and
 * one id to the no-ads flag, and treats any other id as an item whose stored count rises by one.
 */
using System;
using Billing;
using UnityEngine;

namespace Store
{
    /// <summary>
    /// Buys and restores through the platform billing service and grants what a paid product id
    /// stands for.
    /// </summary>
    public class UnityStoreApi : IStoreApi
    {
        public void BuyProduct(string productId, Action onSuccessful)
        {
            // The product id is looked up as a store item id and its Value is read, so the id must
            // match a registered item for the consumable flag to be known.
            var isConsumable = new StoreItemRegistry().GetItemForId(productId).Value.IsItemConsumable;
            if (!PlatformBilling.Purchase(productId, isConsumable))
            {
                Debug.Log("Purchase failed for product: " + productId);
                return;
            }

            Grant(productId);
            onSuccessful.Invoke();
        }

        /// <summary>
        /// Grants again every non-consumable the platform reports as owned.
        /// </summary>
        public void RestoreProducts()
        {
            foreach (var productId in PlatformBilling.GetOwnedProducts())
            {
                Grant(productId);
            }
        }

        private static void Grant(string productId)
        {
            var itemStorage = ItemStorage.Instance;
            Debug.Log("Bought item with product id: " + productId);
            switch (productId)
            {
                case "gold_5000":
                    itemStorage.AddCoins(5000);
                    break;
                case "gold_15000":
                    itemStorage.AddCoins(15000);
                    break;
                case "gold_45000":
                    itemStorage.AddCoins(45000);
                    break;
                case "no_ads":
                    NoAdsProvider.Instance.Get().SetValue(true);
                    break;
                default:
                    itemStorage.ApplyChangeToItemCount(productId, 1);
                    break;
            }
        }
    }
}
