using Core.Extensions;
using Theme;
using UnityEngine;

/// <summary>
/// A fire sprite on a child of the player, placed by the theme's JetFire settings, shown for a
/// moment on each AnimateFire.
/// </summary>
public abstract class PlayerFire : MonoBehaviour
{
    private const float FireDuration = 0.2f;

    private SpriteRenderer _fireRenderer;
    private Sprite _fireSprite;
    private float _hideTime;

    private void Start()
    {
        var player = ThemeController.Instance.CurrentTheme.Player;
        var fire = new GameObject(GetType().Name);
        fire.transform.SetParent(transform);
        fire.transform.localPosition = player.JetFirePosition;
        fire.transform.localScale = new Vector3(player.JetFireScale.x, player.JetFireScale.y, 1);
        fire.transform.localRotation = Quaternion.AngleAxis(player.JetFireRotation, new Vector3(0f, 0f, 1f));
        _fireRenderer = fire.AddComponent<SpriteRenderer>();
        _fireSprite = PathUtils.LoadSprite(player.JetFireSpriteFilename);
    }

    private void Update()
    {
        if (Time.time >= _hideTime)
        {
            _fireRenderer.sprite = null;
        }
    }

    /// <summary>
    /// Does nothing until Start has created the fire.
    /// </summary>
    public void AnimateFire()
    {
        if (_fireRenderer != null)
        {
            _fireRenderer.sprite = _fireSprite;
            _hideTime = Time.time + FireDuration;
        }
    }
}
