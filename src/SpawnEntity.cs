/// <summary>
/// Typed accessors over Entitas's index-based component storage for the eleven Spawn components.
/// Each component gets a getter, a has-check, and Add, Replace and Remove methods. These resolve
/// the index from SpawnComponentsLookup, take an instance from the entity's per-index pool through
/// CreateComponent, and copy in the spawn position (and, for bullets, a rotation). They then hand
/// the instance to the base Entity, which fires the events that groups built from SpawnMatcher
/// depend on.
/// </summary>
public sealed class SpawnEntity : Entitas.Entity {

    /// <summary>
    /// GetComponent raises an Entitas error if the entity lacks the component, so guard reads with
    /// hasSpawnBoss. The cast holds because the lookup pairs index 0 with SpawnBossComponent.
    /// </summary>
    public SpawnBossComponent spawnBoss { get { return (SpawnBossComponent)GetComponent(SpawnComponentsLookup.SpawnBoss); } }
    /// <summary>
    /// A plain slot check on index 0. It is the test to use before AddSpawnBoss or RemoveSpawnBoss,
    /// which both fail when the slot is in the wrong state.
    /// </summary>
    public bool hasSpawnBoss { get { return HasComponent(SpawnComponentsLookup.SpawnBoss); } }

    public void AddSpawnBoss(UnityEngine.Vector2 newSpawnPosition) {
        var index = SpawnComponentsLookup.SpawnBoss;
        // CreateComponent reuses a pooled instance for this index when one is free. Every field
        // must therefore be assigned before adding, or a reused instance keeps its old position.
        var component = CreateComponent<SpawnBossComponent>(index);
        component.SpawnPosition = newSpawnPosition;
        // Entitas throws if a SpawnBoss is already present; use ReplaceSpawnBoss to overwrite one.
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not the component exists: with none it adds, and with one it swaps in the
    /// fresh instance, returns the old one to the pool and raises a replace event.
    /// </summary>
    public void ReplaceSpawnBoss(UnityEngine.Vector2 newSpawnPosition) {
        var index = SpawnComponentsLookup.SpawnBoss;
        var component = CreateComponent<SpawnBossComponent>(index);
        component.SpawnPosition = newSpawnPosition;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas throws when no SpawnBoss is present; the removed instance goes back to the pool for
    /// later Adds.
    /// </summary>
    public void RemoveSpawnBoss() {
        RemoveComponent(SpawnComponentsLookup.SpawnBoss);
    }

    /// <summary>
    /// Index 1, same pattern as SpawnBoss; groups from SpawnMatcher.SpawnBulletBoost gain or lose
    /// this entity as the component is added or removed.
    /// </summary>
    public SpawnBulletBoostComponent spawnBulletBoost { get { return (SpawnBulletBoostComponent)GetComponent(SpawnComponentsLookup.SpawnBulletBoost); } }
    public bool hasSpawnBulletBoost { get { return HasComponent(SpawnComponentsLookup.SpawnBulletBoost); } }

    public void AddSpawnBulletBoost(UnityEngine.Vector2 newSpawnPosition) {
        var index = SpawnComponentsLookup.SpawnBulletBoost;
        var component = CreateComponent<SpawnBulletBoostComponent>(index);
        component.SpawnPosition = newSpawnPosition;
        AddComponent(index, component);
    }

    public void ReplaceSpawnBulletBoost(UnityEngine.Vector2 newSpawnPosition) {
        var index = SpawnComponentsLookup.SpawnBulletBoost;
        var component = CreateComponent<SpawnBulletBoostComponent>(index);
        component.SpawnPosition = newSpawnPosition;
        ReplaceComponent(index, component);
    }

    public void RemoveSpawnBulletBoost() {
        RemoveComponent(SpawnComponentsLookup.SpawnBulletBoost);
    }

    /// <summary>
    /// Index 2. Unlike the other Spawn components, this one stores a three-dimensional position
    /// plus a rotation.
    /// </summary>
    public SpawnBulletComponent spawnBullet { get { return (SpawnBulletComponent)GetComponent(SpawnComponentsLookup.SpawnBullet); } }
    public bool hasSpawnBullet { get { return HasComponent(SpawnComponentsLookup.SpawnBullet); } }

    /// <summary>
    /// Both fields are written before AddComponent fires its event, so group listeners see the
    /// final values. For example, AddSpawnBullet(p, Quaternion.identity) yields a component holding
    /// exactly p and the identity rotation.
    /// </summary>
    public void AddSpawnBullet(UnityEngine.Vector3 newSpawnPosition, UnityEngine.Quaternion newSpawnRotation) {
        var index = SpawnComponentsLookup.SpawnBullet;
        var component = CreateComponent<SpawnBulletComponent>(index);
        component.SpawnPosition = newSpawnPosition;
        component.SpawnRotation = newSpawnRotation;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites position and rotation together; to change only the rotation, pass the current
    /// spawnBullet.SpawnPosition back in.
    /// </summary>
    public void ReplaceSpawnBullet(UnityEngine.Vector3 newSpawnPosition, UnityEngine.Quaternion newSpawnRotation) {
        var index = SpawnComponentsLookup.SpawnBullet;
        var component = CreateComponent<SpawnBulletComponent>(index);
        component.SpawnPosition = newSpawnPosition;
        component.SpawnRotation = newSpawnRotation;
        ReplaceComponent(index, component);
    }

    public void RemoveSpawnBullet() {
        RemoveComponent(SpawnComponentsLookup.SpawnBullet);
    }

    /// <summary>
    /// Index 3. The getter returns the stored instance, so editing its fields directly raises no
    /// replace event and reactive listeners miss the change; use ReplaceSpawnCow instead.
    /// </summary>
    public SpawnCowComponent spawnCow { get { return (SpawnCowComponent)GetComponent(SpawnComponentsLookup.SpawnCow); } }
    public bool hasSpawnCow { get { return HasComponent(SpawnComponentsLookup.SpawnCow); } }

    public void AddSpawnCow(UnityEngine.Vector2 newSpawnPosition) {
        var index = SpawnComponentsLookup.SpawnCow;
        var component = CreateComponent<SpawnCowComponent>(index);
        component.SpawnPosition = newSpawnPosition;
        AddComponent(index, component);
    }

    public void ReplaceSpawnCow(UnityEngine.Vector2 newSpawnPosition) {
        var index = SpawnComponentsLookup.SpawnCow;
        var component = CreateComponent<SpawnCowComponent>(index);
        component.SpawnPosition = newSpawnPosition;
        ReplaceComponent(index, component);
    }

    public void RemoveSpawnCow() {
        RemoveComponent(SpawnComponentsLookup.SpawnCow);
    }

    /// <summary>
    /// Index 4; replacing an existing SpawnEnemy raises a single replace event rather than a
    /// removal followed by an addition.
    /// </summary>
    public SpawnEnemyComponent spawnEnemy { get { return (SpawnEnemyComponent)GetComponent(SpawnComponentsLookup.SpawnEnemy); } }
    public bool hasSpawnEnemy { get { return HasComponent(SpawnComponentsLookup.SpawnEnemy); } }

    public void AddSpawnEnemy(UnityEngine.Vector2 newSpawnPosition) {
        var index = SpawnComponentsLookup.SpawnEnemy;
        var component = CreateComponent<SpawnEnemyComponent>(index);
        component.SpawnPosition = newSpawnPosition;
        AddComponent(index, component);
    }

    public void ReplaceSpawnEnemy(UnityEngine.Vector2 newSpawnPosition) {
        var index = SpawnComponentsLookup.SpawnEnemy;
        var component = CreateComponent<SpawnEnemyComponent>(index);
        component.SpawnPosition = newSpawnPosition;
        ReplaceComponent(index, component);
    }

    public void RemoveSpawnEnemy() {
        RemoveComponent(SpawnComponentsLookup.SpawnEnemy);
    }

    /// <summary>
    /// Index 5 in SpawnComponentsLookup; the string "SpawnJeff" at the same array position names it
    /// in matchers and messages.
    /// </summary>
    public SpawnJeffComponent spawnJeff { get { return (SpawnJeffComponent)GetComponent(SpawnComponentsLookup.SpawnJeff); } }
    public bool hasSpawnJeff { get { return HasComponent(SpawnComponentsLookup.SpawnJeff); } }

    public void AddSpawnJeff(UnityEngine.Vector2 newSpawnPosition) {
        var index = SpawnComponentsLookup.SpawnJeff;
        var component = CreateComponent<SpawnJeffComponent>(index);
        component.SpawnPosition = newSpawnPosition;
        AddComponent(index, component);
    }

    public void ReplaceSpawnJeff(UnityEngine.Vector2 newSpawnPosition) {
        var index = SpawnComponentsLookup.SpawnJeff;
        var component = CreateComponent<SpawnJeffComponent>(index);
        component.SpawnPosition = newSpawnPosition;
        ReplaceComponent(index, component);
    }

    public void RemoveSpawnJeff() {
        RemoveComponent(SpawnComponentsLookup.SpawnJeff);
    }

    /// <summary>
    /// Index 6; CreateComponent here draws only from the SpawnLightningBoost pool, since pools are
    /// kept per index.
    /// </summary>
    public SpawnLightningBoostComponent spawnLightningBoost { get { return (SpawnLightningBoostComponent)GetComponent(SpawnComponentsLookup.SpawnLightningBoost); } }
    public bool hasSpawnLightningBoost { get { return HasComponent(SpawnComponentsLookup.SpawnLightningBoost); } }

    public void AddSpawnLightningBoost(UnityEngine.Vector2 newSpawnPosition) {
        var index = SpawnComponentsLookup.SpawnLightningBoost;
        var component = CreateComponent<SpawnLightningBoostComponent>(index);
        component.SpawnPosition = newSpawnPosition;
        AddComponent(index, component);
    }

    public void ReplaceSpawnLightningBoost(UnityEngine.Vector2 newSpawnPosition) {
        var index = SpawnComponentsLookup.SpawnLightningBoost;
        var component = CreateComponent<SpawnLightningBoostComponent>(index);
        component.SpawnPosition = newSpawnPosition;
        ReplaceComponent(index, component);
    }

    public void RemoveSpawnLightningBoost() {
        RemoveComponent(SpawnComponentsLookup.SpawnLightningBoost);
    }

    /// <summary>
    /// Index 7; the position passed to Add or Replace is stored as given, with no checking or
    /// clamping.
    /// </summary>
    public SpawnMinionComponent spawnMinion { get { return (SpawnMinionComponent)GetComponent(SpawnComponentsLookup.SpawnMinion); } }
    public bool hasSpawnMinion { get { return HasComponent(SpawnComponentsLookup.SpawnMinion); } }

    public void AddSpawnMinion(UnityEngine.Vector2 newSpawnPosition) {
        var index = SpawnComponentsLookup.SpawnMinion;
        var component = CreateComponent<SpawnMinionComponent>(index);
        component.SpawnPosition = newSpawnPosition;
        AddComponent(index, component);
    }

    public void ReplaceSpawnMinion(UnityEngine.Vector2 newSpawnPosition) {
        var index = SpawnComponentsLookup.SpawnMinion;
        var component = CreateComponent<SpawnMinionComponent>(index);
        component.SpawnPosition = newSpawnPosition;
        ReplaceComponent(index, component);
    }

    public void RemoveSpawnMinion() {
        RemoveComponent(SpawnComponentsLookup.SpawnMinion);
    }

    /// <summary>
    /// Index 8; removing it leaves the entity alive even when this was its only component.
    /// </summary>
    public SpawnPickupComponent spawnPickup { get { return (SpawnPickupComponent)GetComponent(SpawnComponentsLookup.SpawnPickup); } }
    public bool hasSpawnPickup { get { return HasComponent(SpawnComponentsLookup.SpawnPickup); } }

    public void AddSpawnPickup(UnityEngine.Vector2 newSpawnPosition) {
        var index = SpawnComponentsLookup.SpawnPickup;
        var component = CreateComponent<SpawnPickupComponent>(index);
        component.SpawnPosition = newSpawnPosition;
        AddComponent(index, component);
    }

    public void ReplaceSpawnPickup(UnityEngine.Vector2 newSpawnPosition) {
        var index = SpawnComponentsLookup.SpawnPickup;
        var component = CreateComponent<SpawnPickupComponent>(index);
        component.SpawnPosition = newSpawnPosition;
        ReplaceComponent(index, component);
    }

    public void RemoveSpawnPickup() {
        RemoveComponent(SpawnComponentsLookup.SpawnPickup);
    }

    /// <summary>
    /// Index 9; hasSpawnSatellite is the guard to use before reading spawnSatellite or calling
    /// RemoveSpawnSatellite.
    /// </summary>
    public SpawnSatelliteComponent spawnSatellite { get { return (SpawnSatelliteComponent)GetComponent(SpawnComponentsLookup.SpawnSatellite); } }
    public bool hasSpawnSatellite { get { return HasComponent(SpawnComponentsLookup.SpawnSatellite); } }

    public void AddSpawnSatellite(UnityEngine.Vector2 newSpawnPosition) {
        var index = SpawnComponentsLookup.SpawnSatellite;
        var component = CreateComponent<SpawnSatelliteComponent>(index);
        component.SpawnPosition = newSpawnPosition;
        AddComponent(index, component);
    }

    public void ReplaceSpawnSatellite(UnityEngine.Vector2 newSpawnPosition) {
        var index = SpawnComponentsLookup.SpawnSatellite;
        var component = CreateComponent<SpawnSatelliteComponent>(index);
        component.SpawnPosition = newSpawnPosition;
        ReplaceComponent(index, component);
    }

    public void RemoveSpawnSatellite() {
        RemoveComponent(SpawnComponentsLookup.SpawnSatellite);
    }

    /// <summary>
    /// Index 10, the highest slot, one below SpawnComponentsLookup.TotalComponents.
    /// </summary>
    public SpawnShieldBoostComponent spawnShieldBoost { get { return (SpawnShieldBoostComponent)GetComponent(SpawnComponentsLookup.SpawnShieldBoost); } }
    public bool hasSpawnShieldBoost { get { return HasComponent(SpawnComponentsLookup.SpawnShieldBoost); } }

    public void AddSpawnShieldBoost(UnityEngine.Vector2 newSpawnPosition) {
        var index = SpawnComponentsLookup.SpawnShieldBoost;
        var component = CreateComponent<SpawnShieldBoostComponent>(index);
        component.SpawnPosition = newSpawnPosition;
        AddComponent(index, component);
    }

    public void ReplaceSpawnShieldBoost(UnityEngine.Vector2 newSpawnPosition) {
        var index = SpawnComponentsLookup.SpawnShieldBoost;
        var component = CreateComponent<SpawnShieldBoostComponent>(index);
        component.SpawnPosition = newSpawnPosition;
        ReplaceComponent(index, component);
    }

    public void RemoveSpawnShieldBoost() {
        RemoveComponent(SpawnComponentsLookup.SpawnShieldBoost);
    }
}
