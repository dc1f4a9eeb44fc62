using UnityEngine;

/// <summary>
/// Keys and touches as EmitInputSystem reads them; UnityInputService reads them from Unity.
/// </summary>
public interface InputService
{
	bool GetKey(Key key);
	bool GetKeyDown(Key key);
	bool GetKeyUp(Key key);
	int GetTouchCount();
	bool GetTouch(int index);
	bool GetTouchDown(int index);
	bool GetTouchUp(int index);
	Vector2 GetTouchPosition(int index);
}
