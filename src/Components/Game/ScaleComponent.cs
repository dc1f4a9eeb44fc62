/*
 * Game-context scale stored as three separate floats, x, y and z.
 */
using Entitas;

public sealed class ScaleComponent : IComponent {
    public float x;
    public float y;
    public float z;
}
