/*
 * Game-context move vector plus the space it is expressed in, World or Local.
 */
using Entitas;

public sealed class MoveComponent : IComponent {
    public UnityEngine.Vector2 target;
    public WorldSpaceType SpaceType;
}
