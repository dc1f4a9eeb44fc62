/*
 * Field-less Game-context flag; its presence marks an entity as a bullet.
 */
using Entitas;

public sealed class BulletComponent : IComponent {
}
