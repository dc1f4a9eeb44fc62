/*
 * Game-context pickup kind, Bullet, Shield or Lightning; CommandPickupMoveSystem drifts these
 * entities.
 */
using Entitas;

public sealed class PickupComponent : IComponent {

    public enum PickupType {
        Bullet,
        Shield,
        Lightning
    }

    public PickupComponent.PickupType Type;
}
