/// <summary>
/// Typed accessors over the Entitas entity's component slots for the Input context, each keyed by
/// an index from InputComponentsLookup. The value components KeyDown and Mouse each get a getter, a
/// has-check and Add, Replace and Remove methods; these build the component through
/// CreateComponent, fill its fields and hand it to the base entity. The flag components
/// NavigationUp, Shoot and the three boost triggers are bool properties whose setter adds or
/// removes the component, so the component's presence is the flag's value. Systems that match
/// through InputMatcher see these adds and removes.
/// </summary>
public sealed class InputEntity : Entitas.Entity {

    /// <summary>
    /// Read this only after hasKeyDown is true; the getter casts whatever the base entity returns
    /// for the KeyDown index.
    /// </summary>
    public KeyDownComponent keyDown { get { return (KeyDownComponent)GetComponent(InputComponentsLookup.KeyDown); } }
    public bool hasKeyDown { get { return HasComponent(InputComponentsLookup.KeyDown); } }

    public void AddKeyDown(bool newValue) {
        var index = InputComponentsLookup.KeyDown;
        // CreateComponent can hand back a pooled instance that was used before, so every field
        // must be written here and not left to defaults.
        var component = CreateComponent<KeyDownComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Unlike AddKeyDown, this works whether or not KeyDown is already present, and puts in a
    /// freshly filled component.
    /// </summary>
    public void ReplaceKeyDown(bool newValue) {
        var index = InputComponentsLookup.KeyDown;
        var component = CreateComponent<KeyDownComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveKeyDown() {
        RemoveComponent(InputComponentsLookup.KeyDown);
    }

    public MouseComponent mouse { get { return (MouseComponent)GetComponent(InputComponentsLookup.Mouse); } }
    public bool hasMouse { get { return HasComponent(InputComponentsLookup.Mouse); } }

    /// <summary>
    /// Both fields are written on each call, because a pooled component still holds an earlier
    /// position and pressed state until they are overwritten.
    /// </summary>
    public void AddMouse(UnityEngine.Vector2 newMousePosition, bool newIsPressed) {
        var index = InputComponentsLookup.Mouse;
        var component = CreateComponent<MouseComponent>(index);
        component.mousePosition = newMousePosition;
        component.isPressed = newIsPressed;
        AddComponent(index, component);
    }

    public void ReplaceMouse(UnityEngine.Vector2 newMousePosition, bool newIsPressed) {
        var index = InputComponentsLookup.Mouse;
        var component = CreateComponent<MouseComponent>(index);
        component.mousePosition = newMousePosition;
        component.isPressed = newIsPressed;
        ReplaceComponent(index, component);
    }

    public void RemoveMouse() {
        RemoveComponent(InputComponentsLookup.Mouse);
    }

    /// <summary>
    /// This instance is shared by every InputEntity and is used whenever the NavigationUp pool is
    /// empty, so several entities can hold the same object.
    /// </summary>
    static readonly NavigationUpComponent navigationUpComponent = new NavigationUpComponent();

    public bool isNavigationUp {
        get { return HasComponent(InputComponentsLookup.NavigationUp); }
        set {
            // The guard means AddComponent only runs when the flag is absent and RemoveComponent
            // only when it is present. For example, setting true twice adds once, and setting
            // false on an entity without the flag does nothing.
            if (value != isNavigationUp) {
                var index = InputComponentsLookup.NavigationUp;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // A previously removed instance is reused when one is pooled; otherwise the
                    // shared static instance is used.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : navigationUpComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly ShootComponent shootComponent = new ShootComponent();

    /// <summary>
    /// This uses the same add-or-remove pattern as isNavigationUp, on the Shoot index, with its own
    /// shared instance.
    /// </summary>
    public bool isShoot {
        get { return HasComponent(InputComponentsLookup.Shoot); }
        set {
            if (value != isShoot) {
                var index = InputComponentsLookup.Shoot;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : shootComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly TriggerBulletBoostComponent triggerBulletBoostComponent = new TriggerBulletBoostComponent();

    /// <summary>
    /// This uses the same guarded add-or-remove pattern, on the TriggerBulletBoost index.
    /// </summary>
    public bool isTriggerBulletBoost {
        get { return HasComponent(InputComponentsLookup.TriggerBulletBoost); }
        set {
            if (value != isTriggerBulletBoost) {
                var index = InputComponentsLookup.TriggerBulletBoost;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : triggerBulletBoostComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly TriggerShieldBoostComponent triggerShieldBoostComponent = new TriggerShieldBoostComponent();

    /// <summary>
    /// This uses the same guarded add-or-remove pattern, on the TriggerShieldBoost index.
    /// </summary>
    public bool isTriggerShieldBoost {
        get { return HasComponent(InputComponentsLookup.TriggerShieldBoost); }
        set {
            if (value != isTriggerShieldBoost) {
                var index = InputComponentsLookup.TriggerShieldBoost;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : triggerShieldBoostComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly TriggerSpeedBoostComponent triggerSpeedBoostComponent = new TriggerSpeedBoostComponent();

    /// <summary>
    /// This uses the same guarded add-or-remove pattern, on the TriggerSpeedBoost index.
    /// </summary>
    public bool isTriggerSpeedBoost {
        get { return HasComponent(InputComponentsLookup.TriggerSpeedBoost); }
        set {
            if (value != isTriggerSpeedBoost) {
                var index = InputComponentsLookup.TriggerSpeedBoost;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : triggerSpeedBoostComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
