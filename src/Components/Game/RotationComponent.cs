/*
 * Game-context component holding one quaternion rotation value.
 */
using Entitas;

public sealed class RotationComponent : IComponent {
    public UnityEngine.Quaternion Value;
}
