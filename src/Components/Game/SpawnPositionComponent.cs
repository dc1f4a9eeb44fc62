/*
 * Game-context component holding one 2D spawn position vector.
 */
using Entitas;

public sealed class SpawnPositionComponent : IComponent {
    public UnityEngine.Vector2 Value;
}
