/*
 * Game-context link from an entity to its Unity GameObject.
 */
using Entitas;

public sealed class ViewComponent : IComponent {
    public UnityEngine.GameObject gameObject;
}
