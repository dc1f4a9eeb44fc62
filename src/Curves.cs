/*
 * Scrolls three curve objects to the left at the shared background speed while the game is in its
 * Game state and not paused. A curve that passes -2 × _spacing is wrapped back to +_spacing. Start
 * reads the state and time contexts from the shared Entitas contexts, and Update does nothing
 * until both the state and the background-speed components exist.
 */
using UnityEngine;

public class Curves : MonoBehaviour
{
    private float _spacing = 25.6f;
    private float _yAxis = 2f;

    private StateContext _stateCtx;
    private TimeContext _timeCtx;
    
    public GameObject Curve1;
    public GameObject Curve2;
    public GameObject Curve3;

    /// <summary>
    /// Set from outside to freeze the curves in place; nothing in this class clears it.
    /// </summary>
    public bool ArePaused = false;

    private void Start()
    {
        _stateCtx = Contexts.sharedInstance.state;
        _timeCtx = Contexts.sharedInstance.time;
        Curve1.SetActive(true);
        Curve2.SetActive(true);
        Curve3.SetActive(true);
    }

    private void Update()
    {
        if (!_stateCtx.hasState || !_timeCtx.hasBackgroundSpeed)
        {
            return;
        }
        
        if (_stateCtx.state.GameState != StateComponent.State.Game)
        {
            return;
        }

        if (ArePaused)
        {
            return;
        }
        
        Vector3 curve1Position = Curve1.transform.localPosition;
        // A curve at or to the right of x = -51.2 moves left by backgroundSpeed.Speed each frame;
        // past that point it jumps to 25.6 and drops the overshoot, so x = -51.3 becomes 25.6.
        if (curve1Position.x >= -(_spacing * 2f))
        {
            Curve1.transform.localPosition = CalculateCurvePosition(curve1Position, false);
        }
        else
        {
            Curve1.transform.localPosition = CalculateCurvePosition(curve1Position, true);
        }
        
        Vector3 curve2Position = Curve2.transform.localPosition;
        if (curve2Position.x >= -(_spacing * 2f))
        {
            Curve2.transform.localPosition = CalculateCurvePosition(curve2Position, false);
        }
        else
        {
            Curve2.transform.localPosition = CalculateCurvePosition(curve2Position, true);
        }

        Vector3 curve3Position = Curve3.transform.localPosition;
        if (curve3Position.x >= -(_spacing * 2f))
        {
            Curve3.transform.localPosition = CalculateCurvePosition(curve3Position, false);
        }
        else
        {
            Curve3.transform.localPosition = CalculateCurvePosition(curve3Position, true);
        }
    }
    
    /// <summary>
    /// Rebuilds the whole position, so y is forced to _yAxis and z to 0 whatever they were before.
    /// </summary>
    private Vector3 CalculateCurvePosition(Vector3 currentPosition, bool resetPosition) {
        float position = resetPosition
            ? _spacing
            : currentPosition.x - _timeCtx.backgroundSpeed.Speed;

        return new Vector3(position, _yAxis, 0f);
    }
}
