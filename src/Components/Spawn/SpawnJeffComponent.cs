/*
 * Spawn-context request holding the 2D position for Jeff.
 */
using Entitas;

[Spawn]
public sealed class SpawnJeffComponent : IComponent {
    public UnityEngine.Vector2 SpawnPosition;
}
