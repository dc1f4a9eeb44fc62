/*
 * Spawn-context cow request; CowTestSystem adds it to a new spawn entity.
 */
using Entitas;

[Spawn]
public sealed class SpawnCowComponent : IComponent {
    public UnityEngine.Vector2 SpawnPosition;
}
