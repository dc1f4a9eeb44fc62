/*
 * Moves a player entity's view GameObject and its direct children to the "Player" layer when the
 * Player flag is added and a view exists.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

public sealed class AssignPlayerLayerSystem : ReactiveSystem<GameEntity> {
    const string LayerName = "Player";

    public AssignPlayerLayerSystem(Contexts ctx) : base(ctx.game) { }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Player);
    }

    protected override bool Filter(GameEntity entity) {
        return entity.isPlayer && entity.hasView;
    }

    protected override void Execute(List<GameEntity> entities) {
        entities.ForEach(entity => {
            var layer = LayerMask.NameToLayer(LayerName);
            var gameObject = entity.view.gameObject;
            gameObject.layer = layer;

            // Iterating a Transform visits only direct children, so deeper descendants keep their
            // layer.
            foreach (Transform child in gameObject.transform) {
                child.gameObject.layer = layer;
            }
        });
    }
}
