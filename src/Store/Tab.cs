/*
 * Pairs a store tab type with sprite names for its normal and selected looks.
 */
namespace Store {
    public struct Tab {
        public TabType Type;
        public string NormalSprite;
        public string SelectedSprite;
    }
}
