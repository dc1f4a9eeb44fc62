/*
 * Boosts-context component pointing at the game entity that receives a shield boost.
 */
using Entitas;

[Boosts]
public sealed class ApplyShieldBoostComponent : IComponent {
    public GameEntity Receiver;
}
