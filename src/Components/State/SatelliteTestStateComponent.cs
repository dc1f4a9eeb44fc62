/*
 * State-context integer id of the spawn entity for the satellite test.
 */
using Entitas;

[State]
public sealed class SatelliteTestStateComponent : IComponent {
    public int SatelliteSpawnEntityId;
}
