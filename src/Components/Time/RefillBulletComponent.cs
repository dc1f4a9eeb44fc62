/*
 * Time-context component holding the float time of the last bullet refill.
 */
using Entitas;

[Time]
public sealed class RefillBulletComponent : IComponent {
    public float LastBulletRefillTime;
}
