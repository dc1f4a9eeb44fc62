/*
 * Keeps an AspectRatioFitter, added in Start if missing, matched every frame to the chosen
 * AspectMode and to the image sprite's width divided by its height; a 200 × 100 sprite gives a
 * ratio of 2.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class FitImageAspectRatio : MonoBehaviour
{
    private AspectRatioFitter _aspectRatioFitter;
    private Image _image;
    
    public AspectRatioFitter.AspectMode AspectMode;

    private void Start()
    {
        _aspectRatioFitter = GetComponent<AspectRatioFitter>();
        if (_aspectRatioFitter == null)
        {
            _aspectRatioFitter = gameObject.AddComponent<AspectRatioFitter>();
        }

        _image = GetComponent<Image>();
    }

    private void Update()
    {
        Rect spriteRect = _image.sprite.rect;
        float width = spriteRect.width;
        float height = spriteRect.height;

        float ratio = width / height;
        _aspectRatioFitter.aspectMode = AspectMode;
        _aspectRatioFitter.aspectRatio = ratio;
    }
}
