/*
 * Jitters the object's local position randomly within 0.7 units for one second after TriggerShake.
 * It then snaps the object back to the position recorded when the component was enabled.
 */
using System;
using UnityEngine;

public class ShakeBehaviour : MonoBehaviour
{
  private float _shakeDuration;
  private Vector3 _initialPosition;
  private float _shakeMagnitude = 0.7f;
  private float _dampingSpeed = 1f;

  private void OnEnable()
  {
    _initialPosition = transform.localPosition;
  }

  void Update()
  {
    if (_shakeDuration > 0)
    {
      transform.localPosition = _initialPosition + UnityEngine.Random.insideUnitSphere * _shakeMagnitude;
      // With a damping speed of 1, the countdown follows frame time in seconds.
      _shakeDuration -= Time.deltaTime * _dampingSpeed;
    }
    else
    {
      _shakeDuration = 0f;
      transform.localPosition = _initialPosition;
    }
  }

  public void TriggerShake()
  {
    _shakeDuration = 1f;
  }
}
