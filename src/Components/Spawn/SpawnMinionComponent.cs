/*
 * Spawn-context request holding the 2D position for a minion.
 */
using Entitas;

[Spawn]
public sealed class SpawnMinionComponent : IComponent {
    public UnityEngine.Vector2 SpawnPosition;
}
