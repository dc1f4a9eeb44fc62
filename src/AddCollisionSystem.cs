/*
 * When a Collision component is added to an entity that has a view, this builds a trigger collider
 * on a new child GameObject of that view and labels it with the entity's id. The child sits at the
 * parent's local origin with unit scale and copies its layer, so the collider moves with the view
 * and matches the same layer masks. A CIRCLE type takes its radius from Size; any other type
 * becomes a box of Size.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public sealed class AddCollisionSystem : ReactiveSystem<GameEntity>
{
    public AddCollisionSystem(Contexts ctx) : base(ctx.game)
    {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.Collision);
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasCollision 
            && entity.hasView;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        entities.ForEach(entity =>
        {
            CollisionComponent component = entity.collision;
            GameObject gameObject = entity.view.gameObject;

            GameObject collisionGameObject = new GameObject("Collision");
            collisionGameObject.transform.SetParent(gameObject.transform);
            collisionGameObject.transform.localPosition = new Vector3(0, 0, 0);
            collisionGameObject.transform.localScale = new Vector3(1, 1, 1);
            collisionGameObject.layer = gameObject.layer;

            if (component.ColliderType == CollisionComponent.Type.CIRCLE)
            {
                CircleCollider2D circleCollider2D = collisionGameObject.AddComponent<CircleCollider2D>();
                circleCollider2D.isTrigger = true;
                circleCollider2D.offset = component.Center;
                // Only Size.x is used, so a Size of (0.5, 0.8) gives a radius of 0.5.
                circleCollider2D.radius = component.Size.x;
            }
            else
            {
                BoxCollider2D boxCollider2D = collisionGameObject.AddComponent<BoxCollider2D>();
                boxCollider2D.isTrigger = true;
                boxCollider2D.offset = component.Center;
                boxCollider2D.size = component.Size;
            }

            ReportOnCollision reportOnCollision = collisionGameObject.AddComponent<ReportOnCollision>();
            // entityId is read without a check, so the entity must already carry an EntityId when
            // this runs.
            reportOnCollision.EntityId = entity.entityId.id;
        });
    }
}
