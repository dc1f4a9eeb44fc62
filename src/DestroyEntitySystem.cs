/*
 * In cleanup, destroys each game entity flagged Destroyed. If the entity has a view, the
 * GameObject is first unlinked from the entity and destroyed, and then the entity itself is
 * destroyed.
 */
using Entitas;
using Entitas.Unity;
using Entitas.VisualDebugging.Unity;
using UnityEngine;

public class DestroyEntitySystem : ICleanupSystem
{
    private readonly IGroup<GameEntity> _group;

    public DestroyEntitySystem(Contexts ctx)
    {
        _group = ctx.game.GetGroup(GameMatcher.Destroyed);
    }

    public void Cleanup()
    {
        foreach (GameEntity e in _group.GetEntities())
        {
            if (e.hasView)
            {
                e.view.gameObject.Unlink();
                e.view.gameObject.DestroyGameObject();
            }
            
            e.Destroy();
        }
    }
}
