/// <summary>
/// Gives typed access to each state component through its StateComponentsLookup index, and getters
/// cast GetComponent to the component type. Add… and Replace… both take an instance from
/// CreateComponent for that index and fill its one field; Add… then calls AddComponent, while
/// Replace… calls ReplaceComponent. The two flag properties compare the new value with current
/// presence and change nothing when they match. When set true they reuse a pooled instance if the
/// pool has one, otherwise a shared static instance, which works because the flag carries no data.
/// </summary>
public sealed class StateEntity : Entitas.Entity {

    public CowTestStateComponent cowTestState { get { return (CowTestStateComponent)GetComponent(StateComponentsLookup.CowTestState); } }
    public bool hasCowTestState { get { return HasComponent(StateComponentsLookup.CowTestState); } }

    public void AddCowTestState(int newCowSpawnEntityId) {
        var index = StateComponentsLookup.CowTestState;
        var component = CreateComponent<CowTestStateComponent>(index);
        component.CowSpawnEntityId = newCowSpawnEntityId;
        AddComponent(index, component);
    }

    public void ReplaceCowTestState(int newCowSpawnEntityId) {
        var index = StateComponentsLookup.CowTestState;
        var component = CreateComponent<CowTestStateComponent>(index);
        component.CowSpawnEntityId = newCowSpawnEntityId;
        ReplaceComponent(index, component);
    }

    public void RemoveCowTestState() {
        RemoveComponent(StateComponentsLookup.CowTestState);
    }

    public JeffTestStateComponent jeffTestState { get { return (JeffTestStateComponent)GetComponent(StateComponentsLookup.JeffTestState); } }
    public bool hasJeffTestState { get { return HasComponent(StateComponentsLookup.JeffTestState); } }

    public void AddJeffTestState(int newJeffSpawnEntityId) {
        var index = StateComponentsLookup.JeffTestState;
        var component = CreateComponent<JeffTestStateComponent>(index);
        component.JeffSpawnEntityId = newJeffSpawnEntityId;
        AddComponent(index, component);
    }

    public void ReplaceJeffTestState(int newJeffSpawnEntityId) {
        var index = StateComponentsLookup.JeffTestState;
        var component = CreateComponent<JeffTestStateComponent>(index);
        component.JeffSpawnEntityId = newJeffSpawnEntityId;
        ReplaceComponent(index, component);
    }

    public void RemoveJeffTestState() {
        RemoveComponent(StateComponentsLookup.JeffTestState);
    }

    public MinionTestStateComponent minionTestState { get { return (MinionTestStateComponent)GetComponent(StateComponentsLookup.MinionTestState); } }
    public bool hasMinionTestState { get { return HasComponent(StateComponentsLookup.MinionTestState); } }

    public void AddMinionTestState(int newMinionSpawnEntityId) {
        var index = StateComponentsLookup.MinionTestState;
        var component = CreateComponent<MinionTestStateComponent>(index);
        component.MinionSpawnEntityId = newMinionSpawnEntityId;
        AddComponent(index, component);
    }

    public void ReplaceMinionTestState(int newMinionSpawnEntityId) {
        var index = StateComponentsLookup.MinionTestState;
        var component = CreateComponent<MinionTestStateComponent>(index);
        component.MinionSpawnEntityId = newMinionSpawnEntityId;
        ReplaceComponent(index, component);
    }

    public void RemoveMinionTestState() {
        RemoveComponent(StateComponentsLookup.MinionTestState);
    }

    static readonly PlayerCollidedWithSatelliteComponent playerCollidedWithSatelliteComponent = new PlayerCollidedWithSatelliteComponent();

    public bool isPlayerCollidedWithSatellite {
        get { return HasComponent(StateComponentsLookup.PlayerCollidedWithSatellite); }
        set {
            if (value != isPlayerCollidedWithSatellite) {
                var index = StateComponentsLookup.PlayerCollidedWithSatellite;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : playerCollidedWithSatelliteComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly PlayerDeathCooldownActiveComponent playerDeathCooldownActiveComponent = new PlayerDeathCooldownActiveComponent();

    public bool isPlayerDeathCooldownActive {
        get { return HasComponent(StateComponentsLookup.PlayerDeathCooldownActive); }
        set {
            if (value != isPlayerDeathCooldownActive) {
                var index = StateComponentsLookup.PlayerDeathCooldownActive;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : playerDeathCooldownActiveComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public SatelliteTestStateComponent satelliteTestState { get { return (SatelliteTestStateComponent)GetComponent(StateComponentsLookup.SatelliteTestState); } }
    public bool hasSatelliteTestState { get { return HasComponent(StateComponentsLookup.SatelliteTestState); } }

    public void AddSatelliteTestState(int newSatelliteSpawnEntityId) {
        var index = StateComponentsLookup.SatelliteTestState;
        var component = CreateComponent<SatelliteTestStateComponent>(index);
        component.SatelliteSpawnEntityId = newSatelliteSpawnEntityId;
        AddComponent(index, component);
    }

    public void ReplaceSatelliteTestState(int newSatelliteSpawnEntityId) {
        var index = StateComponentsLookup.SatelliteTestState;
        var component = CreateComponent<SatelliteTestStateComponent>(index);
        component.SatelliteSpawnEntityId = newSatelliteSpawnEntityId;
        ReplaceComponent(index, component);
    }

    public void RemoveSatelliteTestState() {
        RemoveComponent(StateComponentsLookup.SatelliteTestState);
    }

    public StateComponent state { get { return (StateComponent)GetComponent(StateComponentsLookup.State); } }
    public bool hasState { get { return HasComponent(StateComponentsLookup.State); } }

    public void AddState(StateComponent.State newGameState) {
        var index = StateComponentsLookup.State;
        var component = CreateComponent<StateComponent>(index);
        component.GameState = newGameState;
        AddComponent(index, component);
    }

    public void ReplaceState(StateComponent.State newGameState) {
        var index = StateComponentsLookup.State;
        var component = CreateComponent<StateComponent>(index);
        component.GameState = newGameState;
        ReplaceComponent(index, component);
    }

    public void RemoveState() {
        RemoveComponent(StateComponentsLookup.State);
    }

    public TutorialStateComponent tutorialState { get { return (TutorialStateComponent)GetComponent(StateComponentsLookup.TutorialState); } }
    public bool hasTutorialState { get { return HasComponent(StateComponentsLookup.TutorialState); } }

    public void AddTutorialState(TutorialStateComponent.State newTutorialState) {
        var index = StateComponentsLookup.TutorialState;
        var component = CreateComponent<TutorialStateComponent>(index);
        component.TutorialState = newTutorialState;
        AddComponent(index, component);
    }

    public void ReplaceTutorialState(TutorialStateComponent.State newTutorialState) {
        var index = StateComponentsLookup.TutorialState;
        var component = CreateComponent<TutorialStateComponent>(index);
        component.TutorialState = newTutorialState;
        ReplaceComponent(index, component);
    }

    public void RemoveTutorialState() {
        RemoveComponent(StateComponentsLookup.TutorialState);
    }
}
