/*
 * Exercises the entity framework beneath the game. It covers a reactive system that runs again
 * only when its watched component changes, the entity-id index lookup, and the controller's
 * clean-up, which empties every context and restarts creation indexes.
 */
using System.Linq;
using Entitas;
using Xunit;

public class EntitasTests : SceneTest
{
    [Fact]
    public void AReactiveSystemRunsForAnAddedEntityAndAgainWhenItsComponentIsReplaced()
    {
        var system = new HealthSystem(Ctx);
        var entity = Ctx.game.CreateEntity();
        entity.AddHealth(0);
        system.Execute();
        Assert.True(entity.isDestroyed);

        // Clearing the flag by hand is not a change the system collects, so this Execute leaves it
        // cleared. Only ReplaceHealth below triggers the system again.
        entity.isDestroyed = false;
        system.Execute();
        Assert.False(entity.isDestroyed);

        entity.ReplaceHealth(-1);
        system.Execute();
        Assert.True(entity.isDestroyed);
    }

    [Fact]
    public void GetEntityWithEntityIdFindsTheEntityUntilItIsDestroyed()
    {
        var system = new AddEntityIdSystem(Ctx);
        var bullet = Ctx.game.CreateEntity();
        bullet.isBullet = true;
        system.Execute();
        var id = bullet.entityId.id;

        Assert.Same(bullet, Ctx.game.GetEntityWithEntityId(id));
        // Destroying the bullet drops it from the id index, so the same id then looks up null.
        bullet.Destroy();
        Assert.Null(Ctx.game.GetEntityWithEntityId(id));
    }

    [Fact]
    public void CleanUpEmptiesEveryContextAndRestartsCreationIndexes()
    {
        StartMatch();
        Shoot();
        Frames(60);
        Assert.All(new IContext[] { Ctx.game, Ctx.state, Ctx.time, Ctx.audio }, c => Assert.NotEqual(0, c.count));

        Scene.GameController.CleanUp();

        Assert.All(Ctx.allContexts, c => Assert.Equal(0, c.count));
        // One new entity in each of these eight contexts. Each gets creation index 0 because
        // clean-up reset every counter.
        var first = new Entity[]
        {
            Ctx.game.CreateEntity(), Ctx.input.CreateEntity(), Ctx.state.CreateEntity(), Ctx.collision.CreateEntity(),
            Ctx.boosts.CreateEntity(), Ctx.audio.CreateEntity(), Ctx.time.CreateEntity(), Ctx.spawn.CreateEntity()
        };
        Assert.All(first, e => Assert.Equal(0, e.creationIndex));
    }
}
