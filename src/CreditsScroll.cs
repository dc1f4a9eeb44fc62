/*
 * Scrolls three credits text blocks up and down, either by dragging with the mouse or by the
 * coasting speed of a quick flick. Each frame, Update turns the input into one vertical offset and
 * adds it to every block's anchored y. Any block that leaves the band from -Spacing to 2 × Spacing
 * is wrapped to the opposite end, so the blocks loop without end. _lastYPosition holds the total
 * offset applied so far, and the drag code needs it to place the blocks relative to where the
 * press began. Start records the blocks' first positions so that ResetCredits can restore them.
 */
using UnityEngine;

public class CreditsScroll : MonoBehaviour
{
    private Vector3 _startPos;
    private Vector3 _startMousePos;
    private float _startTime;
    /// <summary>
    /// Coasting speed, added to the offset every frame; the flick code sets it and Update steps it
    /// each frame.
    /// </summary>
    private float _velocity = 1f;
    /// <summary>
    /// Offset for the current frame only; it is cleared at the top of each Update.
    /// </summary>
    private float _offsetY;
    private float _lastYPosition;
    private float _startYPosition;
    
    /// <summary>
    /// Vertical period of the wrap: blocks live in anchored y from -Spacing to 2 × Spacing, a span
    /// of three Spacings.
    /// </summary>
    private const float Spacing = 3317f;

    public GameObject CreditsText1;
    public GameObject CreditsText2;
    public GameObject CreditsText3;
    
    public float ExpectedMin = 50f;
    public float ExpectedMax = 70f;

    public float DesiredMin = 14f;
    public float DesiredMax = 20f;

    public float ReduceVelocity = 0.8f;
    public float LerpSpeed = 0.2f;
    
    /// <summary>
    /// Null until Start runs, so ResetCredits leaves the blocks where they are if it is called
    /// earlier.
    /// </summary>
    private Vector3? _creditsText1StartPosition;
    private Vector3? _creditsText2StartPosition;
    private Vector3? _creditsText3StartPosition;

    private void Start() {
        _creditsText1StartPosition = CreditsText1.transform.localPosition;
        _creditsText2StartPosition = CreditsText2.transform.localPosition;
        _creditsText3StartPosition = CreditsText3.transform.localPosition;
    }
    
    /// <summary>
    /// Restores each block to the local position seen in Start and zeroes the running offset;
    /// _velocity keeps its value, so an active flick goes on after a reset.
    /// </summary>
    public void ResetCredits() {
        if (_creditsText1StartPosition != null) {
            CreditsText1.transform.localPosition = _creditsText1StartPosition.Value;
        }
        
        if (_creditsText2StartPosition != null) {
            CreditsText2.transform.localPosition = _creditsText2StartPosition.Value;
        }
        
        if (_creditsText3StartPosition != null) {
            CreditsText3.transform.localPosition = _creditsText3StartPosition.Value;
        }
        _lastYPosition = 0f;
    }

    private void Update() {
        _offsetY = 0f;
        // Moves _velocity down by ReduceVelocity while it is above 1 and up by ReduceVelocity +
        // 0.2 while it is below 1. With the defaults, a flick of 17 becomes 16.2, then 15.4, and
        // so on, and the 0 set on a press becomes 1 on the next frame.
        if (_velocity > 1f) {
            _velocity -= ReduceVelocity;
        } else if (_velocity < 1f) {
            _velocity += ReduceVelocity + 0.2f;
        }

        // A press stops coasting and records the mouse position, the time and the running offset
        // that the drag and the flick are measured from.
        if (Input.GetMouseButtonDown(0)) {
            _startMousePos = Input.mousePosition;
            _startYPosition = _lastYPosition;
            _startTime = Time.time;
            _velocity = 0f;
        }

        if (Input.GetMouseButton(0)) {
            // While the button is held, the offset is chosen so that _lastYPosition ends at
            // _startYPosition minus the scaled drag, plus _velocity. Example: dragging the mouse
            // 100 pixels down with LerpSpeed 0.2 gives lerpedValue 20, so the blocks sit 20 units
            // below where they were at the press.
            float lerpedValue = (_startMousePos.y - Input.mousePosition.y) * LerpSpeed;
            _offsetY -= (_lastYPosition - _startYPosition + lerpedValue);
        }
        
        if (Input.GetMouseButtonUp(0)) {
            Vector3 endPoint = Input.mousePosition;
            float endTime = Time.time;
            // ScreenToWorldPoint reads z as the distance in front of the camera, so both ends are
            // put 0.1 in front of the main camera before they are converted.
            _startMousePos.z = 0.1f;
            endPoint.z = 0.1f;
            _startPos = Camera.main.ScreenToWorldPoint(_startMousePos);
            endPoint = Camera.main.ScreenToWorldPoint(endPoint);
            float timeDiff = endTime - _startTime;
            Vector3 distance = endPoint - _startPos;

            // Maps flick speed from ExpectedMin..ExpectedMax onto DesiredMin..DesiredMax, clamped;
            // with defaults a speed of 60 gives 0.5 → 17. A press released in the same frame divides
            // by the smallest time instead of zero: no movement gives speed 0, any other the most.
            float velocity = distance.magnitude / Mathf.Max(timeDiff, float.Epsilon);
            velocity -= ExpectedMin;
            velocity /= ExpectedMax - ExpectedMin;
            velocity = Mathf.Clamp01(velocity);
            velocity *= DesiredMax - DesiredMin;
            velocity += DesiredMin;
            // Rotating the world-space drag by this object's rotation puts it in the credits' own
            // axes; only its y part is used, scaled to the mapped speed.
            Vector3 direction = (transform.rotation * distance).normalized * velocity;
            
            // Only releases within a quarter of a second count as flicks; slower drags keep the
            // resting value of 1 that the decay step restored after the press.
            if (timeDiff < .25f) {
                _velocity = direction.y;
            }
        }
        
        _offsetY += _velocity;
        // Running total of all offsets, which the next press reads as the drag's starting point.
        _lastYPosition += _offsetY;
        RectTransform creditsText1RectTransform = (RectTransform) CreditsText1.transform;
        Vector2 creditsText1NewPosition = creditsText1RectTransform.anchoredPosition;
        creditsText1NewPosition.y += _offsetY;

        // Wrapping snaps a block to the far boundary and drops the overshoot: a block at y = -3320
        // moves to 6634, and one above 6634 moves to -3317. The same test runs for each of the
        // three blocks in turn.
        if (creditsText1NewPosition.y < -Spacing) {
            creditsText1RectTransform.anchoredPosition = CalculateCreditsPosition(creditsText1NewPosition, true, true);
        }
        else if (creditsText1NewPosition.y > 2f * Spacing) {
            creditsText1RectTransform.anchoredPosition = CalculateCreditsPosition(creditsText1NewPosition, true);
        }
        else {
            creditsText1RectTransform.anchoredPosition = CalculateCreditsPosition(creditsText1NewPosition, false);
        }

        RectTransform creditsText2RectTransform = (RectTransform) CreditsText2.transform;
        Vector2 creditsText2NewPosition = creditsText2RectTransform.anchoredPosition;
        creditsText2NewPosition.y += _offsetY;
        
        if (creditsText2NewPosition.y < -Spacing) {
            creditsText2RectTransform.anchoredPosition = CalculateCreditsPosition(creditsText2NewPosition, true, true);
        }
        else if (creditsText2NewPosition.y > 2f * Spacing) {
            creditsText2RectTransform.anchoredPosition = CalculateCreditsPosition(creditsText2NewPosition, true);
        }
        else {
            creditsText2RectTransform.anchoredPosition = CalculateCreditsPosition(creditsText2NewPosition, false);
        }
        
        RectTransform creditsText3RectTransform = (RectTransform) CreditsText3.transform;
        Vector2 creditsText3NewPosition = creditsText3RectTransform.anchoredPosition;
        creditsText3NewPosition.y += _offsetY;
        
        if (creditsText3NewPosition.y < -Spacing) {
            creditsText3RectTransform.anchoredPosition = CalculateCreditsPosition(creditsText3NewPosition, true, true);
        }
        else if (creditsText3NewPosition.y > 2f * Spacing) {
            creditsText3RectTransform.anchoredPosition = CalculateCreditsPosition(creditsText3NewPosition, true);
        }
        else {
            creditsText3RectTransform.anchoredPosition = CalculateCreditsPosition(creditsText3NewPosition, false);
        }
    }
    
    /// <summary>
    /// Builds the new anchored position from this scroller's own RectTransform, so every block gets
    /// the scroller's anchored x. Only y is set here: 2 × Spacing for a reversed reset, -Spacing
    /// for a plain reset, otherwise the current y. The cast needs this object to carry a
    /// RectTransform.
    /// </summary>
    private Vector2 CalculateCreditsPosition(Vector2 currentPosition, bool resetPosition, bool reversedReset = false) {
        float position = resetPosition ? reversedReset ? 2f * Spacing : -Spacing : currentPosition.y;
        Vector2 creditsTextPosition = ((RectTransform) gameObject.transform).anchoredPosition;
        creditsTextPosition.y = position;

        return creditsTextPosition;
    }
}
