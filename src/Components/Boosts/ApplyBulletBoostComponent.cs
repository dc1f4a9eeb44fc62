/*
 * Boosts-context component pointing at the game entity that receives a bullet boost.
 */
using Entitas;

[Boosts]
public sealed class ApplyBulletBoostComponent : IComponent {
    public GameEntity Receiver;
}
