/*
 * Game-context integer id; CowTestContinueWhenKilledSystem compares it with the cow's stored spawn
 * creation index.
 */
using Entitas;

public sealed class SpawnEntityId : IComponent {
    public int Id;
}
