/*
 * Game-context thrust vector plus the space it is in, World or Local.
 */
using Entitas;

public sealed class ThrustComponent : IComponent {
    public UnityEngine.Vector2 value;
    public WorldSpaceType SpaceType;
}
