/*
 * Game-context bullet count and magazine size; GameContext reads it as a single unique entity.
 */
using Entitas;

public sealed class BulletCounterComponent : IComponent {
    public int BulletCount;
    public int MagazineSize;
}
