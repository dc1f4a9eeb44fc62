/*
 * Drives a pickup's view. At start it removes a child collision reporter and sets the object
 * pulsing in scale. When another 2D collider enters its trigger, it sets the linked game entity's
 * health to zero and adds one to the stored count of the matching boost.
 */
using System.Collections;
using UnityEngine;

namespace Pickup
{
    public class PickupView : MonoBehaviour
    {
        public int EntityId;
        public PickupComponent.PickupType Type;

        private void Start()
        {
            Destroy(gameObject.GetComponentInChildren<ReportOnCollision>());

            // Each axis grows by 0.05 and ping-pong looping returns it, so a scale of 1 swings
            // between 1 and 1.05 over 0.8 s each way.
            var scale = 0.05f;
            var itweenTable = new Hashtable();
            itweenTable.Add("x", transform.localScale.x + scale);
            itweenTable.Add("y", transform.localScale.y + scale);
            itweenTable.Add("time", 0.8f);
            itweenTable.Add("easetype", iTween.EaseType.linear);
            itweenTable.Add("looptype", iTween.LoopType.pingPong);
            iTween.ScaleTo(gameObject, itweenTable);
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
            var entity = Contexts.sharedInstance.game.GetEntityWithEntityId(EntityId);
            entity.ReplaceHealth(0);

            // A pickup type outside the three cases leaves the identifier empty.
            var itemCollectedIdentifier = "";
            switch (Type)
            {
                case PickupComponent.PickupType.Bullet:
                    itemCollectedIdentifier = "bullet-boost";
                    break;
                case PickupComponent.PickupType.Shield:
                    itemCollectedIdentifier = "shield-boost";
                    break;
                case PickupComponent.PickupType.Lightning:
                    itemCollectedIdentifier = "lightning-boost";
                    break;
            }

            Singleton<Store.ItemStorage>.Instance.ApplyChangeToItemCount(itemCollectedIdentifier, 1);
        }
    }
}
