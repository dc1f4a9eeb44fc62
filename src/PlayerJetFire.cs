/// <summary>
/// The jet fire shown when the player jumps.
/// </summary>
public class PlayerJetFire : PlayerFire
{
}
