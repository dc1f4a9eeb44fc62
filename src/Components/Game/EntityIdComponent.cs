/*
 * Game-context integer id, looked up by GameContext.GetEntityWithEntityId.
 */
using Entitas;

public sealed class EntityIdComponent : IComponent {
    public int id;
}
