/// <summary>
/// Holds Boosts entities in three component slots, with creation indices from 0 and SafeAERC
/// reference counting.
/// </summary>
public sealed class BoostsContext : Entitas.Context<BoostsEntity> {

    public BoostsContext()
        : base(
            BoostsComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Boosts",
                BoostsComponentsLookup.componentNames,
                BoostsComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity)
        ) {
    }
}
