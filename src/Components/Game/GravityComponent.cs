/*
 * Game-context component holding one float gravity value per entity.
 */
using Entitas;

public sealed class GravityComponent : IComponent {
    public float value;
}
