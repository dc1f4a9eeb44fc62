/// <summary>
/// The fire shown when the player shoots.
/// </summary>
public class PlayerPropellerFire : PlayerFire
{
}
