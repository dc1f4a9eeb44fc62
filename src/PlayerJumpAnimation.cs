using System.Collections;
using JetBrains.Annotations;
using Theme;
using UnityEngine;

/// <summary>
/// Tilts the player up by the theme's player rotation on each jump and eases it back level.
/// </summary>
public class PlayerJumpAnimation : MonoBehaviour
{
    public void AnimateJump()
    {
        Hashtable args = new Hashtable();
        args.Add("from", ThemeController.Instance.CurrentTheme.Player.Rotation);
        args.Add("to", 0f);
        args.Add("time", 0.4f);
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("onupdate", "UpdateJumpRotation");
        args.Add("onupdatetarget", gameObject);
        iTween.ValueTo(gameObject, args);
    }

    [UsedImplicitly]
    public void UpdateJumpRotation(float value)
    {
        transform.localRotation = Quaternion.AngleAxis(value, new Vector3(0f, 0f, 1f));
    }
}
