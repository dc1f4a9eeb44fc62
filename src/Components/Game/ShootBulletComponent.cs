/*
 * Game-context shot request: spawn position, rotation angle and whether to reduce the bullet
 * count.
 */
using Entitas;

public sealed class ShootBulletComponent : IComponent {
    public UnityEngine.Vector2 SpawnPosition;
    public float Rotation;
    public bool ReduceBulletCount;
}
