/*
 * Collision-context record of two entity ids and a force vector.
 */
using Entitas;

[Collision]
public sealed class CollisionEventComponent : IComponent {
    public int EntityId;
    public int OtherEntityId;
    public UnityEngine.Vector2 Force;
}
