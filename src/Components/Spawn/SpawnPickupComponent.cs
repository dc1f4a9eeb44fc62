/*
 * Spawn-context request holding the 2D position for a pickup.
 */
using Entitas;

[Spawn]
public sealed class SpawnPickupComponent : IComponent {
    public UnityEngine.Vector2 SpawnPosition;
}
