/*
 * Time-context enemy speed; CommandPickupMoveSystem moves unparalysed pickups leftward at this
 * speed.
 */
using Entitas;

[Time]
public sealed class EnemySpeedComponent : IComponent {
    public float Speed;
}
