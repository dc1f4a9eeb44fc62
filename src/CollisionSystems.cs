/*
 * Groups the systems that react to collision events. CleanupCollisionEventSystem is added last so
 * the events are destroyed only after the reactive systems have run.
 */
using Entitas;
using UnityEngine;

public sealed class CollisionSystems : Feature
{
    public CollisionSystems(Contexts ctx)
    {
        Add(new SpreadImpactForceSystem(ctx));
        Add(new PlayEnemyDeathSoundSystem(ctx));
        Add(new ShrinkMegaAlienOnBulletCollisionSystem(ctx));
        Add(new DamagePlayerOnCollisionContactSystem(ctx));
        Add(new FlagPlayerCollidedWithSatelliteSystem(ctx));
        
        Add(new CleanupCollisionEventSystem(ctx));
    }
}
