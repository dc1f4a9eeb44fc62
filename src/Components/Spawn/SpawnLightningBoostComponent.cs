/*
 * Spawn-context request holding the 2D position for a lightning boost.
 */
using Entitas;

[Spawn]
public sealed class SpawnLightningBoostComponent : IComponent {
    public UnityEngine.Vector2 SpawnPosition;
}
