/*
 * Game-context component holding one float health value per entity.
 */
using Entitas;

public sealed class HealthComponent : IComponent {
    public float value;
}
