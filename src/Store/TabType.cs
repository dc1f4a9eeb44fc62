/*
 * Lists the four store tab kinds: Premium, Skins, Boosts and Coins.
 */
namespace Store {
    public enum TabType {
        Premium,
        Skins,
        Boosts,
        Coins,
    }
}
