/// <summary>
/// Creates the Spawn context with eleven component slots per entity, creation indices from 0, and
/// SafeAERC reference counting for each entity.
/// </summary>
public sealed class SpawnContext : Entitas.Context<SpawnEntity> {

    public SpawnContext()
        : base(
            SpawnComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Spawn",
                SpawnComponentsLookup.componentNames,
                SpawnComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity)
        ) {
    }
}
