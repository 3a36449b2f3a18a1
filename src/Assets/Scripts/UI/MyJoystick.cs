/*
 * Turns press and drag messages into joystick callbacks. A press starts the stick at the centre. A
 * drag moves it by delta divided by radius, clamped to the unit circle. While the stick is held,
 * Update repeats the holding callback every frame. Every handler gets the previous and current
 * positions.
 */
using UnityEngine;

// 虚拟摇杆：按下、拖动、松开时通知监听者，位置归一化到单位圆内
public class MyJoystick : MonoBehaviour
{
	public delegate void JoystickEventHandler(Vector2 preJoystickPos, Vector2 joystickPos);

	public float radius = 100f;

	private JoystickEventHandler joystickStart;
	private JoystickEventHandler joystickHolding;
	private JoystickEventHandler joystickEnd;
	private bool isTouching = false;
	private Vector2 preJoystickPos = Vector2.zero;
	private Vector2 joystickPos = Vector2.zero;

	public void Show()
	{
		gameObject.SetActiveRecursively(true);
	}

	public void Hide()
	{
		DisableJoystick();
		gameObject.SetActiveRecursively(false);
	}

	public void SetJoystickStart(JoystickEventHandler handler)
	{
		joystickStart = handler;
	}

	public void SetJoystickHolding(JoystickEventHandler handler)
	{
		joystickHolding = handler;
	}

	public void SetJoystickEnd(JoystickEventHandler handler)
	{
		joystickEnd = handler;
	}

	// 结束当前触摸，摇杆回到中心
	public void DisableJoystick()
	{
		if (isTouching) {
			// The release path runs only for an active touch, so hiding an idle stick fires no end
			// callback.
			OnPress(false);
		}
	}

	void OnPress(bool isDown)
	{
		if (isDown) {
			isTouching = true;
			preJoystickPos = Vector2.zero;
			joystickPos = Vector2.zero;
			Call(joystickStart);
		} else if (isTouching) {
			// End handlers still see the last position; both positions are zeroed only after the
			// call.
			isTouching = false;
			Call(joystickEnd);
			preJoystickPos = Vector2.zero;
			joystickPos = Vector2.zero;
		}
	}

	void OnDrag(Vector2 delta)
	{
		// A drag before any press, or after release, is ignored.
		if (!isTouching) {
			return;
		}
		preJoystickPos = joystickPos;
		// With radius 100, a drag of (60,80) moves from centre to (0.6,0.8); a further (30,0)
		// gives (0.9,0.8), magnitude about 1.2, so it is normalized to about (0.75,0.66).
		joystickPos += delta / radius;
		if (joystickPos.magnitude > 1f) {
			joystickPos = joystickPos.normalized;
		}
		Call(joystickHolding);
	}

	void Update()
	{
		if (isTouching) {
			// Setting previous equal to current makes a motionless hold report no change between
			// the two positions.
			preJoystickPos = joystickPos;
			Call(joystickHolding);
		}
	}

	void Call(JoystickEventHandler handler)
	{
		if (handler != null) {
			handler(preJoystickPos, joystickPos);
		}
	}
}
