/*
 * Places the full-screen minimap camera at this object's position with its fieldOfView. The
 * instance is set in Awake and cleared in OnDestroy, so GetInstance returns null in a scene
 * without one.
 */
using UnityEngine;

// 小地图相机在本场景的位置和视野
public class MiniMapPosCtrl : MonoBehaviour
{
	public float fieldOfView = 60f;

	private static MiniMapPosCtrl instance;

	public static MiniMapPosCtrl GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}

	public void InitMiniMap()
	{
		MiniMapCtrl.Instance.SetCameraPosAndField(MiniMapState.FullScreenMap, transform.position, fieldOfView);
	}
}
