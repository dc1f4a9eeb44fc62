/*
 * Game-context component holding one sprite name string.
 */
using Entitas;

public sealed class SpriteComponent : IComponent {
    public string name;
}
