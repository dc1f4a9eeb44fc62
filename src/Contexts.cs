/// <summary>
/// Every context of the game, created together. sharedInstance is made on first use.
/// </summary>
public partial class Contexts {

    /// <summary>
    /// Holds the eight contexts as settable properties, so a system can take one Contexts and keep
    /// only what it needs, as CommandPickupMoveSystem keeps game and time. The sharedInstance
    /// setter can replace the lazily made instance; setting it to null makes the next read build a
    /// fresh one.
    /// </summary>
    public static Contexts sharedInstance {
        get {
            if (_sharedInstance == null) {
                _sharedInstance = new Contexts();
            }

            return _sharedInstance;
        }
        set { _sharedInstance = value; }
    }

    static Contexts _sharedInstance;

    public AudioContext audio { get; set; }
    public BoostsContext boosts { get; set; }
    public CollisionContext collision { get; set; }
    public GameContext game { get; set; }
    public InputContext input { get; set; }
    public SpawnContext spawn { get; set; }
    public StateContext state { get; set; }
    public TimeContext time { get; set; }

    /// <summary>
    /// Builds a new array on each read from the current property values, so a replaced context is
    /// the one Reset sees; this order is the order Reset visits them.
    /// </summary>
    public Entitas.IContext[] allContexts { get { return new Entitas.IContext [] { audio, boosts, collision, game, input, spawn, state, time }; } }

    public Contexts() {
        audio = new AudioContext();
        boosts = new BoostsContext();
        collision = new CollisionContext();
        game = new GameContext();
        input = new InputContext();
        spawn = new SpawnContext();
        state = new StateContext();
        time = new TimeContext();
    }

    /// <summary>
    /// Destroys every context's entities and restarts its creation indexes.
    /// </summary>
    public void Reset() {
        var contexts = allContexts;
        for (int i = 0; i < contexts.Length; i++) {
            contexts[i].Reset();
        }
    }
}
