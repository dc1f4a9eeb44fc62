/*
 * Time-context shooting cooldown: completion flag, length in seconds and last shot time.
 */
using Entitas;

[Time]
public sealed class ShootingSpeedComponent : IComponent {
    public bool IsCooldownCompleted;
    public float CooldownInSeconds;
    public float LastBulletShootTime;
}
