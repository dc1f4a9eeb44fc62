/*
 * Spawn-context request holding the 2D position for a shield boost.
 */
using Entitas;

[Spawn]
public sealed class SpawnShieldBoostComponent : IComponent {
    public UnityEngine.Vector2 SpawnPosition;
}
