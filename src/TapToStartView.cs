/*
 * Builds a child object once, at Start, placed and scaled by the current theme's tap-to-start
 * settings, and loads its sprite. Show puts that sprite on the renderer and Hide clears it. Before
 * Start has run, both calls do nothing because the renderer is still null.
 */
using Core.Extensions;
using Theme;
using UnityEngine;

/// <summary>
/// The theme's tap-to-start sprite on a child of the player; "tap-start" when the theme names none.
/// </summary>
public class TapToStartView : MonoBehaviour
{
    private const string DefaultFilename = "tap-start";

    private SpriteRenderer _spriteRenderer;
    private Sprite _sprite;

    private void Start()
    {
        var settings = ThemeController.Instance.CurrentTheme.TapToStart;
        var tapToStart = new GameObject("TapToStart");
        tapToStart.transform.SetParent(transform);
        tapToStart.transform.localPosition = settings.Position;
        // Z scale stays 1, so only the theme's x and y scale the sprite.
        tapToStart.transform.localScale = new Vector3(settings.Scale.x, settings.Scale.y, 1);
        _spriteRenderer = tapToStart.AddComponent<SpriteRenderer>();
        _sprite = PathUtils.LoadSprite(settings.Filename ?? DefaultFilename);
    }

    public void Show()
    {
        if (_spriteRenderer != null)
        {
            _spriteRenderer.sprite = _sprite;
        }
    }

    public void Hide()
    {
        if (_spriteRenderer != null)
        {
            _spriteRenderer.sprite = null;
        }
    }
}
