/*
 * State-context integer id of the spawn entity for Jeff's test.
 */
using Entitas;

[State]
public sealed class JeffTestStateComponent : IComponent {
    public int JeffSpawnEntityId;
}
