/*
 * Handles the three boost events. Each handler first removes one unit of the matching item from
 * ItemStorage. It then creates an entity in the boosts context asking for that boost to be applied
 * to the game's player entity.
 */
using Store;
using UnityEngine;

public class TriggerBoostOnEvent : MonoBehaviour
{
  private Contexts _ctx = Contexts.sharedInstance;

  public void OnShieldBoostEventRaised()
  {
    RemoveItem(PickupComponent.PickupType.Shield);
    _ctx.boosts.CreateEntity().AddApplyShieldBoost(_ctx.game.playerEntity);
  }

  public void OnBulletBoostEventRaised()
  {
    RemoveItem(PickupComponent.PickupType.Bullet);
    _ctx.boosts.CreateEntity().AddApplyBulletBoost(_ctx.game.playerEntity);
  }

  public void OnLightningBoostEventRaised()
  {
    RemoveItem(PickupComponent.PickupType.Lightning);
    _ctx.boosts.CreateEntity().AddApplyLightningBoost(_ctx.game.playerEntity);
  }

  private void RemoveItem(PickupComponent.PickupType type)
  {
    string itemId = "";
    // Maps each pickup type to the item id from Constants whose stored count is decremented.
    switch (type)
    {
      case PickupComponent.PickupType.Bullet:
        itemId = Constants.BulletBoostItemId;
        break;
      case PickupComponent.PickupType.Shield:
        itemId = Constants.ShieldBoostItemId;
        break;
      case PickupComponent.PickupType.Lightning:
        itemId = Constants.LightningBoostItemId;
        break;
    }

    Singleton<ItemStorage>.Instance.ApplyChangeToItemCount(itemId, -1);
  }
}
