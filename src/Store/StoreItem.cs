/*
 * Defines a shop entry as a struct of public fields, plus a nested builder that gathers settings
 * through chained setters and copies them into a new value on Create. The id and tab are fixed
 * when the builder is constructed. Every other field may be left unset: the strings and the
 * identifier then stay null, consumable stays false and the price stays 0.
 */
namespace Store
{
    /// <summary>
    /// One shop entry. A value type, so an empty default has no identifier and no sprite names.
    /// </summary>
    public struct StoreItem
    {
        public string Id;
        public TabType TabType;
        /// <summary>
        /// Holds either an Api identifier with two store product ids or a Local identifier with one
        /// id, whichever builder setter ran last; it stays null if neither ran.
        /// </summary>
        public Identifier Identifier;
        public float SlotSize;
        public string SpriteName;
        public string BuyButtonSpriteName;
        public string InsufficientBuyButtonSpriteName;
        /// <summary>
        /// StoreController compares this with the coin count: a count at least this large picks the
        /// buy button sprite, a smaller one picks the insufficient sprite, so with the default of 0
        /// any count of zero or more shows the normal button.
        /// </summary>
        public int PriceInCoins;
        /// <summary>
        /// UnityStoreApi.BuyProduct reads this and passes it to the billing purchase call.
        /// </summary>
        public bool IsItemConsumable;

        /// <summary>
        /// Fluent builder. Slot size defaults to 1, the price to 0 coins.
        /// </summary>
        public class Builder
        {
            private readonly string _id;
            private readonly TabType _tabType;
            private Identifier _identifier;
            private float _slotSize = 1;
            private string _spriteName;
            private string _buyButtonSpriteName;
            private string _insufficientBuyButtonSpriteName;
            private int _priceInCoins;
            private bool _isItemConsumable;

            public Builder(string id, TabType tabType)
            {
                _id = id;
                _tabType = tabType;
            }

            /// <summary>
            /// Replaces any local identifier set earlier, since both setters write the same field.
            /// </summary>
            public Builder SetApiIdentifier(string googleItemId, string appleItemId)
            {
                _identifier = new Identifier.Api(googleItemId, appleItemId);
                return this;
            }

            public Builder SetLocalIdentifier(string id)
            {
                _identifier = new Identifier.Local(id);
                return this;
            }

            public Builder SetSlotSize(float slotSize)
            {
                _slotSize = slotSize;
                return this;
            }

            public Builder SetSpriteName(string spriteName)
            {
                _spriteName = spriteName;
                return this;
            }

            public Builder SetBuyButtonSpriteName(string spriteName)
            {
                _buyButtonSpriteName = spriteName;
                return this;
            }

            public Builder SetInsufficientBuyButtonSpriteName(string spriteName)
            {
                _insufficientBuyButtonSpriteName = spriteName;
                return this;
            }

            public Builder SetPriceInCoins(int priceInCoins)
            {
                _priceInCoins = priceInCoins;
                return this;
            }

            public Builder SetIsItemConsumable(bool isItemConsumable)
            {
                _isItemConsumable = isItemConsumable;
                return this;
            }

            /// <summary>
            /// Each call builds a new value from the builder's current fields, so one builder can
            /// produce several items, and later setter calls leave items already created unchanged.
            /// </summary>
            public StoreItem Create()
            {
                return new StoreItem
                {
                    Id = _id,
                    TabType = _tabType,
                    Identifier = _identifier,
                    SlotSize = _slotSize,
                    SpriteName = _spriteName,
                    BuyButtonSpriteName = _buyButtonSpriteName,
                    InsufficientBuyButtonSpriteName = _insufficientBuyButtonSpriteName,
                    PriceInCoins = _priceInCoins,
                    IsItemConsumable = _isItemConsumable
                };
            }
        }
    }
}
