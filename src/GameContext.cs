/// <summary>
/// Context for the game's entities. Player and BulletCounter are unique: at most one entity holds
/// each.
/// </summary>
public sealed class GameContext : Entitas.Context<GameEntity> {

    /// <summary>
    /// Builds the Game context from GameComponentsLookup's count, names and types, starting
    /// creation indexes at 0 and giving each entity a SafeAERC. The unique BulletCounter and Player
    /// accessors look up their group's single entity on every call, and ReplaceBulletCounter
    /// creates the holding entity the first time it is called. GetEntityWithEntityId scans the
    /// EntityId group linearly.
    /// </summary>
    public GameContext()
        : base(
            GameComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Game",
                GameComponentsLookup.componentNames,
                GameComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity)
        ) {
    }

    /// <summary>
    /// GetSingleEntity returns null when no entity matches, which hasBulletCounter relies on;
    /// bulletCounter has no such check.
    /// </summary>
    public GameEntity bulletCounterEntity { get { return GetGroup(GameMatcher.BulletCounter).GetSingleEntity(); } }
    public BulletCounterComponent bulletCounter { get { return bulletCounterEntity.bulletCounter; } }
    public bool hasBulletCounter { get { return bulletCounterEntity != null; } }

    /// <summary>
    /// Upsert: the first call creates a new entity, and later calls replace the component on that
    /// entity.
    /// </summary>
    public void ReplaceBulletCounter(int newBulletCount, int newMagazineSize) {
        var entity = bulletCounterEntity;
        if (entity == null) {
            CreateEntity().AddBulletCounter(newBulletCount, newMagazineSize);
        } else {
            entity.ReplaceBulletCounter(newBulletCount, newMagazineSize);
        }
    }

    public GameEntity playerEntity { get { return GetGroup(GameMatcher.Player).GetSingleEntity(); } }
    public bool isPlayer { get { return playerEntity != null; } }

    /// <summary>
    /// Null when no entity carries that id.
    /// </summary>
    public GameEntity GetEntityWithEntityId(int id) {
        // Linear scan over every EntityId holder; if ids repeat, the first entity the group yields
        // wins.
        foreach (var entity in GetGroup(GameMatcher.EntityId).GetEntities()) {
            if (entity.entityId.id == id) {
                return entity;
            }
        }

        return null;
    }
}
