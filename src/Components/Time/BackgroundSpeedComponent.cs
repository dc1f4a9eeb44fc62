/*
 * Time-context component holding one float background speed.
 */
using Entitas;

[Time]
public sealed class BackgroundSpeedComponent : IComponent {
    public float Speed;
}
