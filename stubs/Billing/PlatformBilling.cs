// Stand-in for the platform billing service (Google Play / App Store) that the store's UnityStoreApi calls:
// no payment can be made here, so every purchase answers unpaid unless a test sets PurchasesSucceed.
using System.Collections.Generic;

namespace Billing
{
    public static class PlatformBilling
    {
        /// <summary>Test-only switch: only a test's own code sets it.</summary>
        public static bool PurchasesSucceed;

        private static readonly List<string> OwnedProducts = new List<string>();

        /// <summary>
        /// Returns whether the product was paid; a paid non-consumable stays owned for restores.
        /// </summary>
        public static bool Purchase(string productId, bool isConsumable)
        {
            if (!PurchasesSucceed)
            {
                return false;
            }

            if (!isConsumable && !OwnedProducts.Contains(productId))
            {
                OwnedProducts.Add(productId);
            }
            return true;
        }

        public static List<string> GetOwnedProducts()
        {
            return new List<string>(OwnedProducts);
        }
    }
}
