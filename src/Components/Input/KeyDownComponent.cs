/*
 * Input-context component holding one boolean key-down value.
 */
using Entitas;

[Input]
public sealed class KeyDownComponent : IComponent {
    public bool value;
}
