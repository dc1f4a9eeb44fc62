/*
 * Field-less flag; GameContext.playerEntity returns the single entity holding it.
 */
using Entitas;

public sealed class PlayerComponent : IComponent {
}
