/*
 * Maps raw touches and keys from an InputService onto a fixed set of unique input entities.
 * Initialize must run before Execute: it flags each unique entity in the input context and caches
 * it, and Execute then only replaces KeyDown or Mouse on those cached entities. Touches on the
 * left part of the screen drive navigation-up, and touches on the right drive shoot with their
 * position. Each boost key sets KeyDown while held and clears it on release.
 */
using Entitas;
using UnityEngine;

/// <summary>
/// Emit input event when player presses KeyCode definied in UnityInputService.MapKeyToKeyCodes and on screen touches
/// </summary>
public sealed class EmitInputSystem : IInitializeSystem, IExecuteSystem
{
	readonly InputContext _ctx;
	readonly InputService _inputService;

	InputEntity _navigationUpEntity;
	InputEntity _shootEntity;
	InputEntity _triggerShieldBoostEntity;
	InputEntity _triggerBulletBoostEntity;
	InputEntity _triggerSpeedBoostEntity;

	public EmitInputSystem(Contexts ctx, InputService inputService)
	{
		_ctx = ctx.input;
		_inputService = inputService;
	}

	public void Initialize()
	{
		_ctx.isNavigationUp = true;
		_navigationUpEntity = _ctx.navigationUpEntity;

		_ctx.isShoot = true;
		_shootEntity = _ctx.shootEntity;
		
		_ctx.isTriggerShieldBoost = true;
		_triggerShieldBoostEntity = _ctx.triggerShieldBoostEntity;
		
		_ctx.isTriggerBulletBoost = true;
		_triggerBulletBoostEntity = _ctx.triggerBulletBoostEntity;
		
		_ctx.isTriggerSpeedBoost = true;
		_triggerSpeedBoostEntity = _ctx.triggerSpeedBoostEntity;
	}

	public void Execute()
	{
		// touch
		var touchCount = _inputService.GetTouchCount();
		for (var i = 0; i < touchCount; i++)
		{
			var touchPosition = _inputService.GetTouchPosition(i);
			// A left-side touch that is held (began, moved or stationary) keeps navigation-up true
			// every frame, and only its end clears it.
			if (_inputService.GetTouch(i) && !IsMousePressedOnRightSideOfScreen(touchPosition))
			{
				_navigationUpEntity.ReplaceKeyDown(true);
			}
			// Shoot is set only on the frame a right-side touch begins, not while it is held; its
			// end clears it.
			if (_inputService.GetTouchDown(i) && IsMousePressedOnRightSideOfScreen(touchPosition))
			{
				_shootEntity.ReplaceMouse(touchPosition, true);
			}

			if (_inputService.GetTouchUp(i))
			{
				if (IsMousePressedOnRightSideOfScreen(touchPosition))
				{
					_shootEntity.ReplaceMouse(touchPosition, false);
				}
				else
				{
					_navigationUpEntity.ReplaceKeyDown(false);
				}
			}
		}
		
		// TriggerShieldBoost
		if (_inputService.GetKey(Key.TriggerShieldBoost))
		{
			_triggerShieldBoostEntity.ReplaceKeyDown(true);
		}
		if (_inputService.GetKeyUp(Key.TriggerShieldBoost))
		{
			_triggerShieldBoostEntity.ReplaceKeyDown(false);
		}
		
		// TriggerBulletBoost
		if (_inputService.GetKey(Key.TriggerBulletBoost))
		{
			_triggerBulletBoostEntity.ReplaceKeyDown(true);
		}
		if (_inputService.GetKeyUp(Key.TriggerBulletBoost))
		{
			_triggerBulletBoostEntity.ReplaceKeyDown(false);
		}
		
		// TriggerSpeedBoost
		if (_inputService.GetKey(Key.TriggerSpeedBoost))
		{
			_triggerSpeedBoostEntity.ReplaceKeyDown(true);
		}
		if (_inputService.GetKeyUp(Key.TriggerSpeedBoost))
		{
			_triggerSpeedBoostEntity.ReplaceKeyDown(false);
		}
	}
	
	private bool IsMousePressedOnRightSideOfScreen(Vector2 mousePosition) {
		// Example: on a 1080-pixel-wide screen, x above 432 counts as the right side, and x
		// exactly 432 counts as the left.
		return mousePosition.x > Screen.width * 0.4f;
	}
}
