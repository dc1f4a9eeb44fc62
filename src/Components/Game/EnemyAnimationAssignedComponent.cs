/*
 * Field-less Game-context flag; only its presence on an entity matters.
 */
using Entitas;

public sealed class EnemyAnimationAssignedComponent : IComponent {
}
