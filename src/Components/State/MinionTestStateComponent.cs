/*
 * State-context integer id of the spawn entity for the minion test.
 */
using Entitas;

[State]
public sealed class MinionTestStateComponent : IComponent {
    public int MinionSpawnEntityId;
}
