/*
 * Time-context component holding one float enemy spawn delay.
 */
using Entitas;

[Time]
public sealed class EnemySpawnDelayComponent : IComponent {
    public float Delay;
}
