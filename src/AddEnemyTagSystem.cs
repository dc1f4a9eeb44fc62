/*
 * Each frame, this sets the Unity tag of every enemy's view GameObject to "Enemy". An enemy that
 * gains a view is tagged on the next pass, and views already tagged are simply set again.
 */
using System.Linq;
using Entitas;
using UnityEngine;

public sealed class AddEnemyTagSystem : IExecuteSystem
{
    private readonly IGroup<GameEntity> _entities;

    public AddEnemyTagSystem(Contexts ctx)
    {
        _entities = ctx.game.GetGroup(GameMatcher.Enemy);
    }

    public void Execute()
    {
        _entities.GetEntities().ToList().FindAll(entity =>
        {
            return entity.hasEnemy
                && entity.hasView;
        }).ForEach(entity =>
        {
            entity.view.gameObject.tag = "Enemy";
        });
    }
}
