/*
 * Bundles the enemy systems into one Feature run in the order added: layer, spawn choice,
 * generation, movement, game-over freeze, then the four per-type spawners.
 */
using Entitas;

public sealed class EnemySystems : Feature
{
	public EnemySystems(Contexts ctx)
	{
		Add(new AssignEnemyLayerSystem(ctx));
		Add(new SpawnEnemiesSystem(ctx));
		Add(new EnemyGeneratorSystem(ctx));
		Add(new CommandEnemyMoveSystem(ctx));

		Add(new FreezeEnemiesOnGameOverSystem(ctx));
		Add(new SpawnMinionSystem(ctx));
		Add(new SpawnJeffSystem(ctx));
		Add(new SpawnCowSystem(ctx));
		Add(new SpawnSatelliteSystem(ctx));
	}
}
