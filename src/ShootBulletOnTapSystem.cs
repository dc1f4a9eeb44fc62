/*
 * Turns a pressed mouse input that is marked as a shot into a ShootBullet request on the player.
 * The request is made only when the player has a position, the shooting cooldown has completed,
 * and the bullet counter, if present, is above zero. It carries the player's position and the
 * angle toward the mouse in world space, and it asks for a bullet to be spent. ShootBulletSystem
 * then spawns the bullets.
 */
using Entitas;
using UnityEngine;

public class ShootBulletOnTapSystem : ReactiveSystem<InputEntity>
{
    private GameContext _gameCtx;
    private TimeContext _timeCtx;

    public ShootBulletOnTapSystem(Contexts ctx) : base(ctx.input)
    {
        _gameCtx = ctx.game;
        _timeCtx = ctx.time;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.Mouse);
    }

    protected override bool Filter(InputEntity entity)
    {
        return entity.hasMouse && entity.mouse.isPressed;
    }

    protected override void Execute(System.Collections.Generic.List<InputEntity> entities)
    {
        entities.ForEach(entity =>
        {
            // Only shoot when triggered.
            if (!entity.isShoot)
            {
                return;
            }

            // Player must be active
            GameEntity player = _gameCtx.playerEntity;
            // The player entity is read without a null check, so it must exist here; a player
            // without a position yet is skipped.
            if (!player.hasPosition)
            {
                return;
            }

            // Check if firing is allowed
            if (_timeCtx.hasShootingSpeed && _timeCtx.shootingSpeed.IsCooldownCompleted)
            {
                if (_gameCtx.hasBulletCounter && _gameCtx.bulletCounter.BulletCount <= 0)
                {
                    return;
                }
                Vector2 playerPosition = player.position.value;
                
                // Calculate angle of rotation from player to mouse
                Vector3 inputMousePosition = (Vector3) entity.mouse.mousePosition;
                Vector3 mousePositionScreenToWorld = Camera.main.ScreenToWorldPoint(inputMousePosition);
                
                Vector3 directionOfMouse = mousePositionScreenToWorld - new Vector3(playerPosition.x, playerPosition.y, 0);
                directionOfMouse.Normalize();
                
                // Atan2 measures from the +x axis. A mouse straight above the player gives a
                // direction of (0, 1), which is 90 degrees; straight left gives 180. The final
                // true argument makes ShootBulletSystem spend one bullet.
                float shootingDirectionInDegrees = Mathf.Atan2(directionOfMouse.y, directionOfMouse.x) * Mathf.Rad2Deg;
                player.ReplaceShootBullet(playerPosition, shootingDirectionInDegrees, true);
            }
        });
    }
}
