/*
 * State-context tutorial step, held as an immutable object of six readonly flags set once in the
 * constructor. Systems react when it is replaced: CowTestSystem spawns the cow once SpawnCow is
 * true, and CowTestContinueWhenKilledSystem swaps in a state with SpawnJeff set after the cow
 * dies.
 */
using Entitas;

[State]
public sealed class TutorialStateComponent : IComponent {

    public sealed class State {
        public readonly bool NeedsToJump;
        public readonly bool CanShoot;
        public readonly bool SpawnMinion;
        public readonly bool SpawnSatellite;
        public readonly bool SpawnCow;
        public readonly bool SpawnJeff;

        public State(bool needsToJump, bool canShoot, bool spawnMinion, bool spawnSatellite, bool spawnCow, bool spawnJeff) {
            NeedsToJump = needsToJump;
            CanShoot = canShoot;
            SpawnMinion = spawnMinion;
            SpawnSatellite = spawnSatellite;
            SpawnCow = spawnCow;
            SpawnJeff = spawnJeff;
        }
    }

    public TutorialStateComponent.State TutorialState;
}
