/*
 * Turns each spawn-bullet request into a bullet entity in the game context, placed at the
 * request's position plus the theme's shooting offset and rotated as requested. Sprites cycle
 * through the theme's bullet sprite list, one per bullet. Each bullet gets the theme's bullet
 * scale and collision box, health 1, zero gravity and the bullet flag.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Theme;
using UnityEngine;

public sealed class SpawnBulletSystem : ReactiveSystem<SpawnEntity>
{
    private readonly GameContext _ctx;
    private int bulletFilenameIndex = 0;
    
    public SpawnBulletSystem(Contexts ctx) : base(ctx.spawn)
    {
        _ctx = ctx.game;
    }

    protected override ICollector<SpawnEntity> GetTrigger(IContext<SpawnEntity> context)
    {
        return context.CreateCollector(SpawnMatcher.SpawnBullet);
    }

    protected override bool Filter(SpawnEntity entity)
    {
        return entity.hasSpawnBullet;
    }

    protected override void Execute(List<SpawnEntity> entities)
    {
        entities.ForEach(entity =>
        {
            Theme.Config.Player playerConfig = ThemeController.Instance.CurrentTheme.Player;
            
            Vector3 spawnShootingPosition =  entity.spawnBullet.SpawnPosition + playerConfig.ShootingPositionOffset;

            Quaternion spawnRotation = entity.spawnBullet.SpawnRotation;

            List<string> spriteFilenames = playerConfig.BulletSpriteFilenames;
            float scale = playerConfig.BulletScale;
            Vector2 collisionSize = playerConfig.BulletCollisionSize;
            // The index is advanced before use and persists across requests, so the first bullet
            // takes index 1. With three sprites the order is 1, 2, 0, 1, and with one sprite it
            // stays at 0.
            bulletFilenameIndex++;
            if (bulletFilenameIndex >= spriteFilenames.Count)
            {
                bulletFilenameIndex = 0;
            }
            string spriteFilename = spriteFilenames[bulletFilenameIndex];

            GameEntity e = _ctx.CreateEntity();
            e.AddSpawnPosition(spawnShootingPosition);
            e.AddRotation(spawnRotation);
            e.AddElevation(-1);
            // Health starts at 1; SpreadImpactForceSystem sets it to 0 when the bullet hits an
            // enemy.
            e.AddHealth(1);
            e.AddSprite(spriteFilename);
            e.AddScale(scale, scale, 1);
            e.AddCollision(new Vector2(0, 0), collisionSize, CollisionComponent.Type.BOX);
            e.AddGravity(0);
            e.isBullet = true;
        });
    }
}
