/*
 * Handles each ShootBullet request by adding bullet requests to the spawn context, restarting the
 * shooting cooldown, playing the laser sound, animating the propeller fire and spending one bullet
 * from the counter. With a bullet boost it spawns three bullets, the aimed one and one 15 degrees
 * to each side, but still spends at most one. Requests come from ShootBulletOnTapSystem, which
 * asks for a bullet to be spent, and from ShootBurstOnBoostTrigger, which does not.
 */
using Entitas;
using Theme;
using UnityEngine;
using UnityEngine.Rendering;

public class ShootBulletSystem : ReactiveSystem<GameEntity>
{
    private readonly GameContext _gameCtx;
    private readonly SpawnContext _spawnCtx;
    private readonly TimeContext _timeCtx;
    private readonly AudioContext _audioCtx;

    public ShootBulletSystem(Contexts ctx) : base(ctx.game)
    {
        _gameCtx = ctx.game;
        _spawnCtx = ctx.spawn;
        _timeCtx = ctx.time;
        _audioCtx = ctx.audio;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.ShootBullet);
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasShootBullet;
    }

    protected override void Execute(System.Collections.Generic.List<GameEntity> entities)
    {
        entities.ForEach(entity =>
        {
            GameEntity player = _gameCtx.playerEntity;

            Quaternion shootingDirectionUp = Quaternion.Euler(0, 0, entity.shootBullet.Rotation);
            // For example, an aim of 90 degrees gives bullets at 90, 105 and 75 degrees when
            // boosted.
            float shootingRotation = 15;
            Quaternion shootingDirectionAngleUp =
                Quaternion.Euler(0, 0, entity.shootBullet.Rotation + shootingRotation);
            Quaternion shootingDirectionAngleDown =
                Quaternion.Euler(0, 0, entity.shootBullet.Rotation - shootingRotation);
            var startSpawnPosition = entity.shootBullet.SpawnPosition;
            _spawnCtx.CreateEntity().AddSpawnBullet(startSpawnPosition, shootingDirectionUp);
            if (player.hasBulletBoost)
            {
                _spawnCtx.CreateEntity().AddSpawnBullet(startSpawnPosition, shootingDirectionAngleUp);
                _spawnCtx.CreateEntity().AddSpawnBullet(startSpawnPosition, shootingDirectionAngleDown);
            }

            // Reset firing cooldown
            ShootingSpeedComponent c = _timeCtx.shootingSpeed;
            float currentTime = _timeCtx.time.CurrentTime;
            // Keeps the completed flag and the cooldown length, and records the current time in
            // the component.
            _timeCtx.ReplaceShootingSpeed(c.IsCooldownCompleted, c.CooldownInSeconds, currentTime);
            
            // Play shooting sound
            _audioCtx.CreateEntity().AddSound("laser-shoot", false, 0.175f, 1.0f);
            
            // Animate the prop
            PlayerPropellerFire playerPropellerFire = player.view.gameObject.GetComponent<PlayerPropellerFire>();
            // The propeller component is optional on the player's view; without it, the animation
            // is skipped.
            if (playerPropellerFire != null)
            {
                playerPropellerFire.AnimateFire();
            }

            // Decrease remaining ammo; a boost burst, or a shot with no counter, spends nothing
            if (!entity.shootBullet.ReduceBulletCount || !_gameCtx.hasBulletCounter) return;
            int maxBullets = _gameCtx.bulletCounter.MagazineSize;
            int remainingBullets = _gameCtx.bulletCounter.BulletCount;
            // For example, a counter of 8 of 8 becomes 7 of 8. ShootBulletOnTapSystem refuses to
            // request shots once the count reaches 0.
            _gameCtx.ReplaceBulletCounter(remainingBullets - 1, maxBullets);
        });
    }
}
