using Entitas.Unity;
using UnityEngine;

/// <summary>
/// Idle motion for satellites: a slow turn about Z, 30 degrees a second, frozen while paralysed.
/// </summary>
public class SatelliteAnimation : MonoBehaviour
{
    private const float DegreesPerSecond = 30f;
    private float _angle;

    private void Update()
    {
        if (gameObject.GetEntityLink().entity is GameEntity entity
            && entity.isParalyzeMovement)
        {
            return;
        }

        _angle += DegreesPerSecond * Time.deltaTime;
        transform.localRotation = Quaternion.AngleAxis(_angle, new Vector3(0f, 0f, 1f));
    }
}
