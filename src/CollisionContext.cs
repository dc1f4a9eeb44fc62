/// <summary>
/// Holds Collision entities in one component slot, with creation indices from 0 and SafeAERC
/// reference counting.
/// </summary>
public sealed class CollisionContext : Entitas.Context<CollisionEntity> {

    public CollisionContext()
        : base(
            CollisionComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Collision",
                CollisionComponentsLookup.componentNames,
                CollisionComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity)
        ) {
    }
}
