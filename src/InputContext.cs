/// <summary>
/// Builds the Input context from the lookup tables and adds single-entity accessors for five flag
/// components. Each xEntity property finds the entity carrying that flag through a matcher group.
/// Each isX property reads the flag, or toggles it by creating or destroying that entity. KeyDown
/// and Mouse get no such accessors here.
/// </summary>
public sealed class InputContext : Entitas.Context<InputEntity> {

    /// <summary>
    /// Passes the component count so each entity gets seven component slots, and starts entity
    /// creation indices at 0. It also supplies names and types so messages show components by name,
    /// and gives each entity a SafeAERC to track what retains it.
    /// </summary>
    public InputContext()
        : base(
            InputComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Input",
                InputComponentsLookup.componentNames,
                InputComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity)
        ) {
    }

    /// <summary>
    /// GetSingleEntity yields null when no entity has the flag and raises an Entitas error when
    /// more than one does, so the flag must stay on at most one entity.
    /// </summary>
    public InputEntity navigationUpEntity { get { return GetGroup(InputMatcher.NavigationUp).GetSingleEntity(); } }
    public bool isNavigationUp {
        get { return navigationUpEntity != null; }
        set {
            var entity = navigationUpEntity;
            // Acts only when the requested state differs from the current one: setting true twice
            // still leaves one entity, and setting false with no entity does nothing.
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isNavigationUp = true;
                } else {
                    // Destroys the whole entity, not just the flag, so any other component
                    // attached to it goes as well.
                    entity.Destroy();
                }
            }
        }
    }

    public InputEntity shootEntity { get { return GetGroup(InputMatcher.Shoot).GetSingleEntity(); } }
    public bool isShoot {
        get { return shootEntity != null; }
        set {
            var entity = shootEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isShoot = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public InputEntity triggerBulletBoostEntity { get { return GetGroup(InputMatcher.TriggerBulletBoost).GetSingleEntity(); } }
    public bool isTriggerBulletBoost {
        get { return triggerBulletBoostEntity != null; }
        set {
            var entity = triggerBulletBoostEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isTriggerBulletBoost = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public InputEntity triggerShieldBoostEntity { get { return GetGroup(InputMatcher.TriggerShieldBoost).GetSingleEntity(); } }
    public bool isTriggerShieldBoost {
        get { return triggerShieldBoostEntity != null; }
        set {
            var entity = triggerShieldBoostEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isTriggerShieldBoost = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public InputEntity triggerSpeedBoostEntity { get { return GetGroup(InputMatcher.TriggerSpeedBoost).GetSingleEntity(); } }
    public bool isTriggerSpeedBoost {
        get { return triggerSpeedBoostEntity != null; }
        set {
            var entity = triggerSpeedBoostEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isTriggerSpeedBoost = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }
}
