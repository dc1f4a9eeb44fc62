/*
 * Spawn-context request holding the 2D position for a satellite.
 */
using Entitas;

[Spawn]
public sealed class SpawnSatelliteComponent : IComponent {
    public UnityEngine.Vector2 SpawnPosition;
}
