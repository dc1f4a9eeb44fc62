/*
 * Game-context component holding one integer elevation value.
 */
using Entitas;

public sealed class ElevationComponent : IComponent {
    public int value;
}
