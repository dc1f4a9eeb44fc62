/*
 * Each frame, replaces the move on every bullet with a world-space velocity of (1.5, 0), so
 * bullets keep a fixed move of 1.5 along x.
 */
using Entitas;
using System.Linq;
using UnityEngine;

public sealed class CommandBulletMoveSystem : IExecuteSystem
{
    private readonly IGroup<GameEntity> _entities;
    /// <summary>
    /// Starts at BulletStartSpeed and is only read in this class.
    /// </summary>
    private float _bulletSpeed = BulletStartSpeed;
    
    private const float BulletStartSpeed = 1.5f;

    public CommandBulletMoveSystem(Contexts ctx)
    {
        _entities = ctx.game.GetGroup(GameMatcher.Bullet);
    }
    
    public void Execute()
    {
		_entities.GetEntities().ToList()
        .FindAll(entity => entity.isBullet)
        .ForEach(entity =>
        {
            entity.ReplaceMove(new Vector2(_bulletSpeed, 0), WorldSpaceType.World);
		});
    }
}
