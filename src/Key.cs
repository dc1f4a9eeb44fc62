/// <summary>
/// Game actions that UnityInputService maps to key codes.
/// </summary>
public enum Key
{
	Jump,
	Shoot,
	TriggerShieldBoost,
	TriggerBulletBoost,
	TriggerSpeedBoost
}
