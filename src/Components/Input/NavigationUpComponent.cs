/*
 * Field-less Input-context flag; only its presence on an entity matters.
 */
using Entitas;

[Input]
public sealed class NavigationUpComponent : IComponent {
}
