/*
 * Builds the player entity once at startup from the current theme's player settings. It gets a
 * spawn position, a collision shape, elevation, health, animation, scale, the player flag and
 * gravity. Its entity id is its creation index, and the collision systems use
 * GetEntityWithEntityId with that id to find it from collision events.
 */
using Entitas;
using System;
using Theme;
using UnityEngine;

public sealed class CreatePlayerSystem : IInitializeSystem
{
    private readonly Contexts _contexts;

    public CreatePlayerSystem(Contexts contexts)
    {
        _contexts = contexts;
    }
    
    public void Initialize()
    {
        Theme.Config.Player playerConfig = ThemeController.Instance.CurrentTheme.Player;
        string spriteName = playerConfig.SpriteFilename;
        int frameCount = playerConfig.SpriteFrameCount;
        float frameDelay = playerConfig.SpriteFrameDelay;
        float scale = playerConfig.Scale;
        Vector2 collisionOffset = playerConfig.CollisionOffset;
        float collisionRadius = playerConfig.CollisionRadius;
        float collisionRectSizeX = playerConfig.CollisionRectSizeX;
        float collisionRectSizeY = playerConfig.CollisionRectSizeY;
        
        var entity = _contexts.game.CreateEntity();
        entity.AddEntityId(entity.creationIndex);
        entity.AddSpawnPosition(Constants.PlayerSpawnPosition);
        // A -1 in either rect size selects a circle of the configured radius, and a box is used
        // only when both sizes are set. For example, sizes (-1, 2) give a circle.
        if (collisionRectSizeX != -1 && collisionRectSizeY != -1)
        {
            entity.AddCollision(collisionOffset, new Vector3(collisionRectSizeX, collisionRectSizeY, 0), CollisionComponent.Type.BOX);
        }
        else
        {
            entity.AddCollision(collisionOffset, new Vector3(collisionRadius, collisionRadius, 0), CollisionComponent.Type.CIRCLE);
        }
        entity.AddElevation(-3);
        // Health starts at 1; DamagePlayerOnCollisionContactSystem subtracts 1 for each unshielded
        // contact in the Game state, which takes it to 0 on the first hit.
        entity.AddHealth(1);
        entity.AddAnimation(spriteName, frameCount, frameDelay);
        entity.AddScale(scale, scale, 1);
        entity.isPlayer = true;
        entity.AddGravity(1);
    }
}
