/*
 * Describes one inventory tile: its id, its slot size, and the sprite paths for owned, locked and
 * overview display. It is built through the nested Builder, whose setters return the builder so
 * calls can be chained.
 */
namespace Inventory
{
    public class InventoryItem
    {
        public string Id;
        public int SlotSizeX;
        public int SlotSizeY;
        public string SpriteName;
        public string LockedSpriteName;
        public string OverviewSpriteName;

        public class Builder
        {
            private readonly string _id;
            private string _spriteName;
            private string _lockedSpriteName;
            private string _overviewSpriteName;
            /// <summary>
            /// Slot size defaults to 1 by 1, and sprite names stay null unless they are set.
            /// </summary>
            private int _slotSizeX = 1;
            private int _slotSizeY = 1;

            public Builder(string id)
            {
                _id = id;
            }

            public Builder SetSlotSize(int x, int y)
            {
                _slotSizeX = x;
                _slotSizeY = y;

                return this;
            }

            public Builder SetSpriteName(string spriteName)
            {
                _spriteName = spriteName;
                return this;
            }

            public Builder SetLockedSpriteName(string spriteName)
            {
                _lockedSpriteName = spriteName;
                return this;
            }

            public Builder SetOverviewSpriteName(string spriteName)
            {
                _overviewSpriteName = spriteName;
                return this;
            }

            /// <summary>
            /// Each call returns a new item from the builder's current values, so one builder can
            /// create several items.
            /// </summary>
            public InventoryItem Create()
            {
                var item = new InventoryItem
                {
                    Id = _id,
                    SlotSizeX = _slotSizeX,
                    SlotSizeY = _slotSizeY,
                    SpriteName = _spriteName,
                    LockedSpriteName = _lockedSpriteName,
                    OverviewSpriteName = _overviewSpriteName
                };

                return item;
            }
        }
    }
}
