/*
 * For each entity that gains a Sprite or an Animation while it has no view, this creates a
 * "GameView" GameObject under one shared "GameViews" container. It stores the GameObject as the
 * entity's View and links the two through Entitas.Unity.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.Unity;
using UnityEngine;

public class AddViewSystem : ReactiveSystem<GameEntity>
{
    private readonly GameContext _context;
    /// <summary>
    /// The container is built when the system is constructed, so it exists before any view is made.
    /// </summary>
    private readonly Transform _viewContainer = new GameObject("GameViews").transform;

    public AddViewSystem(Contexts contexts) : base(contexts.game)
    {
        _context = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AnyOf(
            GameMatcher.Sprite,
            GameMatcher.Animation
            ));
    }

    protected override bool Filter(GameEntity entity)
    {
        // Either component is enough; the hasView checks prevent a second view when both are
        // present or when one of them is replaced.
        if (entity.hasSprite && !entity.hasView)
        {
            return true;
        }

        if (entity.hasAnimation && !entity.hasView)
        {
            return true;
        }

        return false;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities)
        {
            var view = new GameObject("GameView");
            view.transform.SetParent(_viewContainer, false);

            e.AddView(view);
            view.Link(e, _context);
        }
    }
}
