/// <summary>
/// Gives Collision entities typed access to their one component, CollisionEvent, which records two
/// entity ids and a 2D force. Add throws if the component is present, Replace adds or swaps it, and
/// Remove takes it off.
/// </summary>
public sealed class CollisionEntity : Entitas.Entity {

    public CollisionEventComponent collisionEvent { get { return (CollisionEventComponent)GetComponent(CollisionComponentsLookup.CollisionEvent); } }
    public bool hasCollisionEvent { get { return HasComponent(CollisionComponentsLookup.CollisionEvent); } }

    /// <summary>
    /// The ids are plain ints, not entity references, so the entities they name may be gone when
    /// the event is read. Every field is set because the component may come from a pool.
    /// </summary>
    public void AddCollisionEvent(int newEntityId, int newOtherEntityId, UnityEngine.Vector2 newForce) {
        var index = CollisionComponentsLookup.CollisionEvent;
        var component = CreateComponent<CollisionEventComponent>(index);
        component.EntityId = newEntityId;
        component.OtherEntityId = newOtherEntityId;
        component.Force = newForce;
        AddComponent(index, component);
    }

    public void ReplaceCollisionEvent(int newEntityId, int newOtherEntityId, UnityEngine.Vector2 newForce) {
        var index = CollisionComponentsLookup.CollisionEvent;
        var component = CreateComponent<CollisionEventComponent>(index);
        component.EntityId = newEntityId;
        component.OtherEntityId = newOtherEntityId;
        component.Force = newForce;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if the entity has no CollisionEvent component.
    /// </summary>
    public void RemoveCollisionEvent() {
        RemoveComponent(CollisionComponentsLookup.CollisionEvent);
    }
}
