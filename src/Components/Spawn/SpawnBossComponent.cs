/*
 * Spawn-context request holding the 2D position for a boss.
 */
using Entitas;

[Spawn]
public sealed class SpawnBossComponent : IComponent {
    public UnityEngine.Vector2 SpawnPosition;
}
