using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the progress out of the max progress as the fill amount of the Fill image.
/// </summary>
public class ProgressBar : MonoBehaviour
{
    public Image Fill;

    private int _maxProgress;

    public void SetMaxProgress(int maxProgress)
    {
        _maxProgress = maxProgress;
    }

    public void SetProgress(int progress)
    {
        Fill.fillAmount = (float) progress / _maxProgress;
    }
}
