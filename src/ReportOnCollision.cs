using UnityEngine;

/// <summary>
/// Sits on an entity's collision child and reports each trigger contact with another reporting
/// object as a CollisionEvent, with a push of 1500 away from this object.
/// </summary>
public class ReportOnCollision : MonoBehaviour
{
  public int EntityId;
  private readonly Contexts _ctx = Contexts.sharedInstance;

  private void OnTriggerEnter2D(Collider2D other)
  {
    ReportOnCollision otherReport = other.gameObject.GetComponentInChildren<ReportOnCollision>();
    Vector3 direction = other.transform.position - transform.position;
    direction.Normalize();
    Vector2 force = direction * 1500f;
    // As in ShieldBoostReportOnCollision, objects at the same position report nothing.
    if (otherReport != null && force != Vector2.zero)
    {
      _ctx.collision.CreateEntity().AddCollisionEvent(EntityId, otherReport.EntityId, force);
    }
  }
}
