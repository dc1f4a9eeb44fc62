/*
 * Input-context mouse state: a 2D position and whether it is pressed.
 */
using Entitas;

[Input]
public sealed class MouseComponent : IComponent {
    public UnityEngine.Vector2 mousePosition;
    public bool isPressed;
}
