using System.Collections;
using JetBrains.Annotations;
using UnityEngine;

/// <summary>
/// Tweens the Mega Alien's view to a new scale and then writes that scale back to the entity, so
/// the Scale component follows the view.
/// </summary>
public class MegaAlienShrinkAnimation : MonoBehaviour
{
    public int EntityId;

    public void AnimateScale(Vector3 from, Vector3 to)
    {
        transform.localScale = from;
        Hashtable args = new Hashtable();
        args.Add("scale", to);
        args.Add("time", 0.2f);
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("oncomplete", "OnShrinkComplete");
        args.Add("oncompletetarget", gameObject);
        args.Add("oncompleteparams", to);
        iTween.ScaleTo(gameObject, args);
    }

    [UsedImplicitly]
    public void OnShrinkComplete(Vector3 scale)
    {
        // The alien may have died while the tween ran.
        var entity = Contexts.sharedInstance.game.GetEntityWithEntityId(EntityId);
        if (entity != null)
        {
            entity.ReplaceScale(scale.x, scale.y, scale.z);
        }
    }
}
