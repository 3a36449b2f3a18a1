/*
 * Places this transform at the given spot, points the orbit at the target, and derives distance
 * from the spot to the look point above the target. Each LateUpdate, after Update has moved the
 * target, cameraTBOrbit repositions this transform.
 */
using UnityEngine;

// 场景相机: MainCamera 挂在本节点下, 由 cameraTBOrbit 摆放
public class CameraCtrl : MonoBehaviour
{
	public Camera MainCamera;
	public CameraTBOrbit cameraTBOrbit;

	public void Init(Transform target, Vector3 pos)
	{
		transform.position = pos;
		cameraTBOrbit.SetTarget(target);
		cameraTBOrbit.distance = Vector3.Distance(pos, target.position + Vector3.up * cameraTBOrbit.height);
	}

	public void SetRotation(Quaternion rot)
	{
		transform.rotation = rot;
		cameraTBOrbit.yaw = rot.eulerAngles.y;
		// Angles above 180 become negative, e.g. 350 becomes -10, to match the orbit's -20 to 60
		// pitch range.
		cameraTBOrbit.pitch = rot.eulerAngles.x > 180f ? rot.eulerAngles.x - 360f : rot.eulerAngles.x;
	}

	public void SetTarget(CameraTBOrbitPos pos, float time = 0f)
	{
		cameraTBOrbit.SetOrbitPos(pos, time);
	}

	void LateUpdate()
	{
		cameraTBOrbit.Place(transform);
	}
}
