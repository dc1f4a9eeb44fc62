/*
 * State-context creation index of the practice cow's spawn entity, set by CowTestSystem.
 */
using Entitas;

[State]
public sealed class CowTestStateComponent : IComponent {
    public int CowSpawnEntityId;
}
