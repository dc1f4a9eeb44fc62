/*
 * Spawn-context request holding the 2D position for an enemy.
 */
using Entitas;

[Spawn]
public sealed class SpawnEnemyComponent : IComponent {
    public UnityEngine.Vector2 SpawnPosition;
}
