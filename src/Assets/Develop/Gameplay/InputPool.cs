/*
 * Collects UI button and joystick input in static fields that the UI sets at any moment in a
 * frame. MyUpdate copies the one-shot flags into Shoot, Reload, OnHorse and TouchedScreen and
 * clears them, so one click acts for exactly one frame, while a held shoot button keeps Shoot
 * true. The player states read the copied values; the sprint button and joystick fields are read
 * directly.
 */
using UnityEngine;

// 界面按钮与摇杆的输入, 每帧由 GameCtrl 锁存一次
public static class InputPool
{
	// 由界面设置
	public static bool buttonShootPressing;
	/// <summary>
	/// Set by a tap and cleared in MyUpdate, unlike buttonShootPressing, which stays true while the
	/// button is held.
	/// </summary>
	public static bool buttonShootClicked;
	/// <summary>
	/// Not copied or cleared by MyUpdate; RidingState reads it as a held value each frame.
	/// </summary>
	public static bool buttonHorseSprint;
	public static bool buttonOnHorse;
	public static bool buttonBulletsReload;
	public static bool IsTouchRockBegin;
	public static bool IsTouchingRock;
	public static bool isTouchRockEnd;
	public static Vector2 RockPreTouchingPos;
	public static Vector2 RockTouchingPos;
	public static bool HasTouchedScreen;
	public static bool IsTouchBegin;
	public static bool IsTouchScreen;
	public static bool IsTouchEnd;
	public static Vector2 TouchScreenPos;

	// 本帧的输入 (由 MyUpdate 锁存, 状态读取)
	public static bool Shoot;
	public static bool Reload;
	public static bool OnHorse;
	public static bool TouchedScreen;

	public static void MyUpdate(GameCtrl gameCtrl)
	{
		Shoot = buttonShootClicked || buttonShootPressing;
		Reload = buttonBulletsReload;
		OnHorse = buttonOnHorse;
		// The copied value is what states read; the raw flag is cleared just below so a later
		// touch in this frame counts next frame.
		TouchedScreen = HasTouchedScreen;
		buttonShootClicked = false;
		buttonBulletsReload = false;
		buttonOnHorse = false;
		HasTouchedScreen = false;
		// Clearing the end flag each frame makes a joystick release visible only until the next
		// MyUpdate.
		isTouchRockEnd = false;
		gameCtrl.SetIsShooting(Shoot);
	}

	// 摇杆方向 (屏幕上: x 右, y 前), 没有触摸时为零
	public static Vector2 GetRockDirection()
	{
		// The value returned is the stored RockTouchingPos as it is, without normalising;
		// QuickDrawState uses only its x sign and size.
		if (!IsTouchingRock)
			return Vector2.zero;
		return RockTouchingPos;
	}

	public static void ClearHorseButtons()
	{
		buttonHorseSprint = false;
		buttonOnHorse = false;
	}

	public static void ClearRockButton()
	{
		IsTouchRockBegin = false;
		IsTouchingRock = false;
		isTouchRockEnd = false;
		RockPreTouchingPos = Vector2.zero;
		RockTouchingPos = Vector2.zero;
	}
}
