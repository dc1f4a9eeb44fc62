/*
 * Game-context collider: center, size and whether it is a box or a circle.
 */
using Entitas;

public sealed class CollisionComponent : IComponent {

    public enum Type {
        BOX,
        CIRCLE
    }

    public UnityEngine.Vector2 Center;
    public UnityEngine.Vector2 Size;
    public CollisionComponent.Type ColliderType;
}
