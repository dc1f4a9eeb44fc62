/*
 * Spawn-context request holding the 2D position for a bullet boost.
 */
using Entitas;

[Spawn]
public sealed class SpawnBulletBoostComponent : IComponent {
    public UnityEngine.Vector2 SpawnPosition;
}
