using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Unity implementation of the InputService interface to check for Unity input
/// </summary>
public class UnityInputService : InputService
{
	public bool GetKey(Key key)
	{
		return CheckKeyCodes(key, Input.GetKey);
	}

	public bool GetKeyDown(Key key)
	{
		return CheckKeyCodes(key, Input.GetKeyDown);
	}

	public bool GetKeyUp(Key key)
	{
		return CheckKeyCodes(key, Input.GetKeyUp);
	}

	public int GetTouchCount()
	{
		return Input.touchCount;
	}

	/**
	 * Touch is any kind of touch. Receives the touch even when it was moved.
	 */
	public bool GetTouch(int index)
	{
		// Each phase check calls Input.GetTouch again, so index must be below touchCount or it
		// throws.
		return Input.GetTouch(index).phase == TouchPhase.Began || Input.GetTouch(index).phase == TouchPhase.Moved || Input.GetTouch(index).phase == TouchPhase.Stationary;
	}

	/**
	 * Touch just began.
	 */
	public bool GetTouchDown(int index)
	{
		return Input.GetTouch(index).phase == TouchPhase.Began;
	}

	/**
	 * Touch has canceled (eg, when the user draged the finger out of the visible part of the screen) or just ended.
	 */
	public bool GetTouchUp(int index)
	{
		return Input.GetTouch(index).phase == TouchPhase.Ended || Input.GetTouch(index).phase == TouchPhase.Canceled;
	}

	public Vector2 GetTouchPosition(int index)
	{
		return Input.GetTouch(index).position;
	}
	
	private static bool CheckKeyCodes(Key key, Predicate<KeyCode> isKeyCodeValid)
	{
		// Reports true if any mapped key code passes, so adding codes to a key makes them
		// alternatives.
		var isValid = false;
		MapKeyToKeyCodes(key).ForEach(code =>
		{
			if (isKeyCodeValid(code))
			{
				isValid = true;    
			}
		});
		return isValid;
	}

	private static List<KeyCode> MapKeyToKeyCodes(Key key)
	{
		var keyCodes = new List<KeyCode>();
		switch (key) {
			case Key.Jump:
				keyCodes.Add(KeyCode.UpArrow);
				break;
			case Key.Shoot:
				keyCodes.Add(KeyCode.Space);
				break;
			case Key.TriggerShieldBoost:
				keyCodes.Add(KeyCode.J);
				break;
			case Key.TriggerBulletBoost:
				keyCodes.Add(KeyCode.K);
				break;
			case Key.TriggerSpeedBoost:
				keyCodes.Add(KeyCode.L);
				break;
			default:
				// Keys not listed throw, so every new Key value needs a case here.
				throw new ArgumentOutOfRangeException(nameof(key), key, null);
		}

		return keyCodes;
	}
	
}
