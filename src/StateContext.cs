/// <summary>
/// Holds state components that exist at most once: each entity getter takes the single entity of
/// its matcher's group, and the has… property is false when there is none. Set… creates a new
/// entity with the component and throws InvalidOperationException if one already exists; Replace…
/// updates the existing entity or falls back to Set…; Remove… destroys the whole holding entity and
/// expects it to exist. The two flags create an entity when set true, destroy it when set false,
/// and do nothing when unchanged. The constructor takes TotalComponents, start index 0, and the
/// names and types from StateComponentsLookup.
/// </summary>
public sealed class StateContext : Entitas.Context<StateEntity> {

    public StateContext()
        : base(
            StateComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "State",
                StateComponentsLookup.componentNames,
                StateComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity)
        ) {
    }

    public StateEntity cowTestStateEntity { get { return GetGroup(StateMatcher.CowTestState).GetSingleEntity(); } }
    public CowTestStateComponent cowTestState { get { return cowTestStateEntity.cowTestState; } }
    public bool hasCowTestState { get { return cowTestStateEntity != null; } }

    public StateEntity SetCowTestState(int newCowSpawnEntityId) {
        if (hasCowTestState) {
            throw new System.InvalidOperationException("Could not set CowTestState! " + this + " already has an entity with CowTestStateComponent!");
        }
        var entity = CreateEntity();
        entity.AddCowTestState(newCowSpawnEntityId);
        return entity;
    }

    public void ReplaceCowTestState(int newCowSpawnEntityId) {
        var entity = cowTestStateEntity;
        if (entity == null) {
            entity = SetCowTestState(newCowSpawnEntityId);
        } else {
            entity.ReplaceCowTestState(newCowSpawnEntityId);
        }
    }

    public void RemoveCowTestState() {
        cowTestStateEntity.Destroy();
    }

    public StateEntity jeffTestStateEntity { get { return GetGroup(StateMatcher.JeffTestState).GetSingleEntity(); } }
    public JeffTestStateComponent jeffTestState { get { return jeffTestStateEntity.jeffTestState; } }
    public bool hasJeffTestState { get { return jeffTestStateEntity != null; } }

    public StateEntity SetJeffTestState(int newJeffSpawnEntityId) {
        if (hasJeffTestState) {
            throw new System.InvalidOperationException("Could not set JeffTestState! " + this + " already has an entity with JeffTestStateComponent!");
        }
        var entity = CreateEntity();
        entity.AddJeffTestState(newJeffSpawnEntityId);
        return entity;
    }

    public void ReplaceJeffTestState(int newJeffSpawnEntityId) {
        var entity = jeffTestStateEntity;
        if (entity == null) {
            entity = SetJeffTestState(newJeffSpawnEntityId);
        } else {
            entity.ReplaceJeffTestState(newJeffSpawnEntityId);
        }
    }

    public void RemoveJeffTestState() {
        jeffTestStateEntity.Destroy();
    }

    public StateEntity minionTestStateEntity { get { return GetGroup(StateMatcher.MinionTestState).GetSingleEntity(); } }
    public MinionTestStateComponent minionTestState { get { return minionTestStateEntity.minionTestState; } }
    public bool hasMinionTestState { get { return minionTestStateEntity != null; } }

    public StateEntity SetMinionTestState(int newMinionSpawnEntityId) {
        if (hasMinionTestState) {
            throw new System.InvalidOperationException("Could not set MinionTestState! " + this + " already has an entity with MinionTestStateComponent!");
        }
        var entity = CreateEntity();
        entity.AddMinionTestState(newMinionSpawnEntityId);
        return entity;
    }

    public void ReplaceMinionTestState(int newMinionSpawnEntityId) {
        var entity = minionTestStateEntity;
        if (entity == null) {
            entity = SetMinionTestState(newMinionSpawnEntityId);
        } else {
            entity.ReplaceMinionTestState(newMinionSpawnEntityId);
        }
    }

    public void RemoveMinionTestState() {
        minionTestStateEntity.Destroy();
    }

    public StateEntity playerCollidedWithSatelliteEntity { get { return GetGroup(StateMatcher.PlayerCollidedWithSatellite).GetSingleEntity(); } }
    public bool isPlayerCollidedWithSatellite {
        get { return playerCollidedWithSatelliteEntity != null; }
        set {
            var entity = playerCollidedWithSatelliteEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isPlayerCollidedWithSatellite = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public StateEntity playerDeathCooldownActiveEntity { get { return GetGroup(StateMatcher.PlayerDeathCooldownActive).GetSingleEntity(); } }
    public bool isPlayerDeathCooldownActive {
        get { return playerDeathCooldownActiveEntity != null; }
        set {
            var entity = playerDeathCooldownActiveEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isPlayerDeathCooldownActive = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public StateEntity satelliteTestStateEntity { get { return GetGroup(StateMatcher.SatelliteTestState).GetSingleEntity(); } }
    public SatelliteTestStateComponent satelliteTestState { get { return satelliteTestStateEntity.satelliteTestState; } }
    public bool hasSatelliteTestState { get { return satelliteTestStateEntity != null; } }

    public StateEntity SetSatelliteTestState(int newSatelliteSpawnEntityId) {
        if (hasSatelliteTestState) {
            throw new System.InvalidOperationException("Could not set SatelliteTestState! " + this + " already has an entity with SatelliteTestStateComponent!");
        }
        var entity = CreateEntity();
        entity.AddSatelliteTestState(newSatelliteSpawnEntityId);
        return entity;
    }

    public void ReplaceSatelliteTestState(int newSatelliteSpawnEntityId) {
        var entity = satelliteTestStateEntity;
        if (entity == null) {
            entity = SetSatelliteTestState(newSatelliteSpawnEntityId);
        } else {
            entity.ReplaceSatelliteTestState(newSatelliteSpawnEntityId);
        }
    }

    public void RemoveSatelliteTestState() {
        satelliteTestStateEntity.Destroy();
    }

    public StateEntity stateEntity { get { return GetGroup(StateMatcher.State).GetSingleEntity(); } }
    public StateComponent state { get { return stateEntity.state; } }
    public bool hasState { get { return stateEntity != null; } }

    public StateEntity SetState(StateComponent.State newGameState) {
        if (hasState) {
            throw new System.InvalidOperationException("Could not set State! " + this + " already has an entity with StateComponent!");
        }
        var entity = CreateEntity();
        entity.AddState(newGameState);
        return entity;
    }

    public void ReplaceState(StateComponent.State newGameState) {
        var entity = stateEntity;
        if (entity == null) {
            entity = SetState(newGameState);
        } else {
            entity.ReplaceState(newGameState);
        }
    }

    public void RemoveState() {
        stateEntity.Destroy();
    }

    public StateEntity tutorialStateEntity { get { return GetGroup(StateMatcher.TutorialState).GetSingleEntity(); } }
    public TutorialStateComponent tutorialState { get { return tutorialStateEntity.tutorialState; } }
    public bool hasTutorialState { get { return tutorialStateEntity != null; } }

    public StateEntity SetTutorialState(TutorialStateComponent.State newTutorialState) {
        if (hasTutorialState) {
            throw new System.InvalidOperationException("Could not set TutorialState! " + this + " already has an entity with TutorialStateComponent!");
        }
        var entity = CreateEntity();
        entity.AddTutorialState(newTutorialState);
        return entity;
    }

    public void ReplaceTutorialState(TutorialStateComponent.State newTutorialState) {
        var entity = tutorialStateEntity;
        if (entity == null) {
            entity = SetTutorialState(newTutorialState);
        } else {
            entity.ReplaceTutorialState(newTutorialState);
        }
    }

    public void RemoveTutorialState() {
        tutorialStateEntity.Destroy();
    }
}
