/*
 * Field-less Game-context flag; its presence marks an entity as destroyed.
 */
using Entitas;

public sealed class DestroyedComponent : IComponent {
}
