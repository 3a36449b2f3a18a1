/*
 * Computes the camera's pose from yaw, pitch, distance and height around a target each time
 * CameraCtrl calls Place. Dragging changes yaw and pitch. While pressed, yaw stops easing back to
 * the target's facing. SetOrbitPos blends distance and height to a preset over a given time.
 */
using UnityEngine;

// 绕目标旋转的跟随相机: 拖屏转视角, 松手后慢慢转回人物身后
public class CameraTBOrbit : MonoBehaviour
{
	public float distance = 5f;
	public float height = 1.8f;
	public float yaw = 0f;
	public float pitch = 15f;
	public float dragSpeed = 0.3f;
	public float followSpeed = 1.5f;

	private Transform target = null;
	private bool pressing = false;
	private float fromDistance, fromHeight, toDistance = 5f, toHeight = 1.8f, moveTime = 0f, moveTimeLeft = 0f;

	public void SetTarget(Transform _target)
	{
		target = _target;
	}

	public void SetOrbitPos(CameraTBOrbitPos pos, float time)
	{
		fromDistance = distance;
		fromHeight = height;
		// Presets: 8 and 3 for RunWithHorse, 5 and 1.8 otherwise. A time of 0 or less jumps there
		// at once.
		toDistance = pos == CameraTBOrbitPos.RunWithHorse ? 8f : 5f;
		toHeight = pos == CameraTBOrbitPos.RunWithHorse ? 3f : 1.8f;
		moveTime = moveTimeLeft = time;
		if (time <= 0f)
		{
			distance = toDistance;
			height = toHeight;
		}
	}

	public void OnDrag(Vector2 delta)
	{
		yaw += delta.x * dragSpeed;
		// Pitch is kept between -20 and 60 degrees.
		pitch = Mathf.Clamp(pitch - delta.y * dragSpeed, -20f, 60f);
	}

	public void OnPress(bool press)
	{
		pressing = press;
	}

	// 摆放相机 (CameraCtrl 每帧调用)
	public void Place(Transform cam)
	{
		if (target == null)
			return;
		if (moveTimeLeft > 0f)
		{
			moveTimeLeft -= Time.deltaTime;
			// t runs from 0 to 1 as the time left runs out. With time 2 and 1.5 left, t is 0.25,
			// and a change from 5 to 8 gives distance 5.75.
			float t = 1f - Mathf.Clamp01(moveTimeLeft / moveTime);
			distance = Mathf.Lerp(fromDistance, toDistance, t);
			height = Mathf.Lerp(fromHeight, toHeight, t);
		}
		if (!pressing)
			yaw = Mathf.LerpAngle(yaw, target.eulerAngles.y, Time.deltaTime * followSpeed);
		Vector3 look = target.position + Vector3.up * height;
		cam.rotation = Quaternion.Euler(pitch, yaw, 0);
		// The camera sits distance units back along its own forward axis from the look point.
		cam.position = look - cam.rotation * Vector3.forward * distance;
	}
}
