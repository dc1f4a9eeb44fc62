/*
 * Bundles player creation and layering, health, destruction, game-over and game-start systems into
 * one Feature run in the order added.
 */
using Entitas;

public sealed class GameSystems : Feature
{
	public GameSystems(Contexts ctx)
	{
		Add(new CreatePlayerSystem(ctx));
		Add(new AssignPlayerLayerSystem(ctx));
		
		Add(new HealthSystem(ctx));
		Add(new DestroyEntitySystem(ctx));
		Add(new RemoveAllEntitiesOnGameOverSystem(ctx));
		
		Add(new GameOverSystem(ctx));
		Add(new StartGameSystem(ctx));
		
	}
}
