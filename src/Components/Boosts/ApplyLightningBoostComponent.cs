/*
 * Boosts-context component pointing at the game entity that receives a lightning boost.
 */
using Entitas;

[Boosts]
public sealed class ApplyLightningBoostComponent : IComponent {
    public GameEntity Receiver;
}
