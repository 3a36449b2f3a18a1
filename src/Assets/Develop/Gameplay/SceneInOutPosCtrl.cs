/*
 * Scene singleton that keeps one door transform per neighbouring scene as a child named after it,
 * and creates missing doors on a ring. InitSceneInOutPos tags the doors of directly reached scenes
 * with their SceneInOut collider types. The arrival pose comes from the save, from the previous
 * fighting scene's door or from ModelInitPos, and the camera pose is derived from it. One minimap
 * mission hint at a time sits on the door leading toward the mission's scene.
 */
using UnityEngine;

// 场景出入口: 子节点以相邻场景命名 (GameScenes); 进场位置, 传送门, 去别的场景接任务的提示
public class SceneInOutPosCtrl : MonoBehaviour
{
	private static SceneInOutPosCtrl instance;
	private Transform hintDoor = null;
	private MiniMapHintsType hintType;

	public static SceneInOutPosCtrl GetInstance()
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

	Transform GetDoor(GameScenes scene)
	{
		Transform door = transform.Find(scene.ToString());
		if (door == null)
		{
			door = new GameObject(scene.ToString()).transform;
			door.parent = transform;
			// Scenes are spaced 45 degrees apart at radius 40, each door facing back toward the
			// centre; enum value 2 gives local (40,0,0) facing -x.
			door.localPosition = Quaternion.Euler(0, (int)scene * 45f, 0) * Vector3.forward * 40f;
			door.localRotation = Quaternion.Euler(0, (int)scene * 45f + 180f, 0);
		}
		return door;
	}

	// 读档回到本场景: 存档位置; 从别的场景过来: 那个场景的门口; 否则初始位置
	public void GetSceneInOutPlayerPos(ref Vector3 pos, ref Quaternion rot)
	{
		GameScenes current = GameSceneCtrl.GetCurrentScene();
		GameScenes from = GameSceneCtrl.lastFightingScene;
		if (GameDataSave.PlayerHasBurn && GameDataSave.CurrentSceneID == (int)current)
		{
			pos = GameDataSave.CurrentPlayerPosition;
			rot = Quaternion.Euler(GameDataSave.CurrentPlayerRotation);
		}
		else if (from != GameScenes.Null && from != current)
		{
			Transform door = GetDoor(from);
			// 3 units in front of the door, which for a generated door is toward the centre.
			pos = door.position + door.forward * 3f;
			rot = door.rotation;
		}
		else
		{
			pos = ModelInitPos.GetInstance().transform.position;
			rot = ModelInitPos.GetInstance().transform.rotation;
		}
	}

	public void GetSceneInOutCameraPos(ref Vector3 pos, ref Quaternion rot)
	{
		GetSceneInOutPlayerPos(ref pos, ref rot);
		// 2.5 up and 5 behind in the player's frame; the rotation stays the player's.
		pos = pos + rot * new Vector3(0, 2.5f, -5f);
	}

	// 通往相邻场景的门
	public void InitSceneInOutPos()
	{
		GameScenes current = GameSceneCtrl.GetCurrentScene();
		foreach (GameScenes scene in System.Enum.GetValues(typeof(GameScenes)))
		{
			// Keeps only scenes whose next hop from here is the scene itself, i.e. direct
			// neighbours.
			if (scene == current || scene == GameScenes.Null || GameSceneCtrl.GetNextScene(current, scene) != scene)
				continue;
			Transform door = GetDoor(scene);
			// Enum.Parse throws unless ColliderType has a SceneInOut_ member for this scene.
			MiniGameCtrl.SetColliderParam(door, (ColliderType)System.Enum.Parse(typeof(ColliderType), "SceneInOut_" + scene));
		}
	}

	public void CreateMissionHints(GameScenes missionScene, MissionUnlockType type)
	{
		DestroyMissionHints();
		hintDoor = GetDoor(GameSceneCtrl.GetNextScene(GameSceneCtrl.GetCurrentScene(), missionScene));
		hintType = type == MissionUnlockType.Main ? MiniMapHintsType.MissionMainPos : MiniMapHintsType.MissionBranchPos;
		UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.GenerateMiniMapHints(new MiniMapHintsParam(hintType, hintDoor));
	}

	public void DestroyMissionHints()
	{
		if (hintDoor == null)
			return;
		UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.DestroyHint(hintType, hintDoor);
		hintDoor = null;
	}
}
