using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows Progress out of MaxProgress as the fill amount of the Fill image.
/// </summary>
public class ProgressBar : MonoBehaviour
{
    public Image Fill;

    public int MaxProgress { get; private set; }
    public int Progress { get; private set; }

    public void SetMaxProgress(int maxProgress)
    {
        MaxProgress = maxProgress;
        UpdateFill();
    }

    public void SetProgress(int progress)
    {
        Progress = progress;
        UpdateFill();
    }

    private void UpdateFill()
    {
        if (Fill != null && MaxProgress > 0)
        {
            Fill.fillAmount = (float) Progress / MaxProgress;
        }
    }
}
