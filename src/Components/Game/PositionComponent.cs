/*
 * Game-context 2D position value with an isChangedByUnity flag.
 */
using Entitas;

public sealed class PositionComponent : IComponent {
    public UnityEngine.Vector2 value;
    public bool isChangedByUnity;
}
