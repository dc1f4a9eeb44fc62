/*
 * Destroys every collision entity that has a collision event, in the cleanup phase after the
 * frame's execute systems have reacted to it.
 */
using Entitas;

public sealed class CleanupCollisionEventSystem : ICleanupSystem
{
    private readonly IGroup<CollisionEntity> _entities;

    public CleanupCollisionEventSystem(Contexts ctx)
    {
        _entities = ctx.collision.GetGroup(CollisionMatcher.CollisionEvent);
    }

    public void Cleanup()
    {
        foreach (CollisionEntity e in _entities.GetEntities())
        {
            e.Destroy();
        }
    }
}
