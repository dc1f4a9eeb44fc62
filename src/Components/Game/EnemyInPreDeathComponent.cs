/*
 * Field-less Game-context flag; CowTestContinueWhenKilledSystem reacts when it is added.
 */
using Entitas;

public sealed class EnemyInPreDeathComponent : IComponent {
}
