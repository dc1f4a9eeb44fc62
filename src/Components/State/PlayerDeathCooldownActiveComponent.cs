/*
 * Field-less State-context flag; only its presence on an entity matters.
 */
using Entitas;

[State]
public sealed class PlayerDeathCooldownActiveComponent : IComponent {
}
