/*
 * Spawn-context bullet request with a 3D position and a quaternion rotation.
 */
using Entitas;

[Spawn]
public sealed class SpawnBulletComponent : IComponent {
    public UnityEngine.Vector3 SpawnPosition;
    public UnityEngine.Quaternion SpawnRotation;
}
