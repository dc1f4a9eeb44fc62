/*
 * Field-less flag; CommandPickupMoveSystem skips pickups that carry it.
 */
using Entitas;

public sealed class ParalyzeMovementComponent : IComponent {
}
