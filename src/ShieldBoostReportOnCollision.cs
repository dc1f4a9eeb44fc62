/*
 * On a 2D trigger contact, creates a collision event for this entity and the other object's
 * entity. The event is created only when the other object has a ReportOnCollision and this entity
 * has a shield boost. It carries a force of 1500 pointing from this object toward the other.
 */
using UnityEngine;

public class ShieldBoostReportOnCollision : MonoBehaviour
{
  private const int OtherReportOnCollisionNotFound = -1;

  public int EntityId;
  private readonly Contexts _ctx = Contexts.sharedInstance;

  private void OnTriggerEnter2D(Collider2D other)
  {
    int otherEntityId = GetOtherEntityId(other);
    Vector2 force = GetForce(gameObject, other.gameObject);
    if (force != Vector2.zero && otherEntityId != OtherReportOnCollisionNotFound)
    {
      if (_ctx.game.GetEntityWithEntityId(EntityId).hasShieldBoost)
      {
        _ctx.collision.CreateEntity().AddCollisionEvent(EntityId, otherEntityId, force);
      }
    }
  }

  private int GetOtherEntityId(Collider2D other)
  {
    ReportOnCollision reportOnCollision = other.gameObject.GetComponentInChildren<ReportOnCollision>();
    return reportOnCollision != null ? reportOnCollision.EntityId : OtherReportOnCollisionNotFound;
  }

  private Vector2 GetForce(GameObject first, GameObject second)
  {
    Vector3 direction = second.transform.position - transform.position;
    // If both positions coincide, the direction stays zero after Normalize, and the caller then
    // creates no event.
    direction.Normalize();
    return direction * 1500f;
  }
}
