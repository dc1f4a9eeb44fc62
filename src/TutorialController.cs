using System;
using UnityEngine;

/// <summary>
/// Scene controller of the tutorial hints: each hint pops in, stays a while, hides and then calls
/// back.
/// </summary>
public class TutorialController : MonoBehaviour
{
    private const float HintTime = 2f;

    public static TutorialController Instance;

    public GameObject Jump1;
    public GameObject Jump2;
    public GameObject Shoot1;
    public GameObject Shoot2;
    public GameObject WarningSatellite;

    private void Awake()
    {
        Instance = this;
    }

    public void ShowJump1(Action onComplete)
    {
        Show(Jump1, onComplete);
    }

    public void ShowJump2(Action onComplete)
    {
        Show(Jump2, onComplete);
    }

    public void ShowShoot1(Action onComplete)
    {
        Show(Shoot1, onComplete);
    }

    public void ShowShoot2()
    {
        // The last shoot hint ends the shoot step and asks for the practice minion.
        Show(Shoot2, () => Contexts.sharedInstance.state.ReplaceTutorialState(
            new TutorialStateComponent.State(true, true, true, false, false, false)));
    }

    public void ShowWarningSatellite()
    {
        Show(WarningSatellite, () => { });
    }

    private void Show(GameObject hint, Action onComplete)
    {
        hint.SetActive(true);
        StartCoroutine(PulseAnimation.Pulse(hint, 0, 1.2f, 0.95f, 1, 0.15f, () =>
        {
            hint.SetActive(false);
            onComplete();
        }, HintTime));
    }
}
