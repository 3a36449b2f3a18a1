/*
 * Sets up the mini-game spots of the loaded scene. InitMiniGame turns each spot on or off by
 * scene, gives an active spot a default position when none was set, attaches a ColliderParam and a
 * minimap hint, and then places the shoot-practice targets. The order matters: the quick-draw
 * opponent and the horse-race finish are placed from spots that InitSpot may have moved just
 * before. The targets get child colliders on ShootTargetLayer and are registered in
 * ShootPracticeCtrl.shootTargets.
 */
using UnityEngine;

// 场景里的小游戏点: 本场景有的小游戏点可触发 (ColliderParam) 并在小地图上提示, 射击练习的靶子
public class MiniGameCtrl : MonoBehaviour
{
	public Transform shootPractice;
	public Transform quickDraw;
	public Transform horseRide;
	public Transform dart;
	public Transform twentyOne;
	public GameObject horseRideEffect;
	public GameObject[] shootTargets;

	private static MiniGameCtrl instance;

	public static MiniGameCtrl GetInstance()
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

	public void InitMiniGame()
	{
		GameScenes scene = GameSceneCtrl.GetCurrentScene();
		InitSpot(shootPractice, scene == GameScenes.NoviceVillage, ColliderType.ShootingPractice, MiniMapHintsType.ShootPractice);
		InitSpot(quickDraw, scene == GameScenes.NoviceVillage, ColliderType.QuickDraw, MiniMapHintsType.QuickDraw);
		QuickDrawPosCtrl qd = QuickDrawPosCtrl.GetInstance();
		// Runs after quickDraw's InitSpot so a defaulted quick-draw spot is already in place; the
		// opponent is turned 180 degrees to face it.
		if (qd != null && qd.EnemyStartPos.localPosition == Vector3.zero) // 决斗对手: 场景没摆放时站在决斗点前方 10 米, 面朝决斗点
		{
			qd.EnemyStartPos.position = quickDraw.position + quickDraw.forward * 10f;
			qd.EnemyStartPos.rotation = quickDraw.rotation * Quaternion.Euler(0, 180f, 0);
		}
		InitSpot(horseRide, HorseRideCtrl.HasHorseRide(scene), ColliderType.HorseRide, MiniMapHintsType.RideHorse);
		InitSpot(dart, scene == GameScenes.Bar, ColliderType.Dart, MiniMapHintsType.Dart);
		InitSpot(twentyOne, scene == GameScenes.Bar, ColliderType.TwentyOne, MiniMapHintsType.TwentyOne);
		// Uses horseRide after its own InitSpot; an unplaced finish effect goes 400 m along the
		// start spot's forward axis.
		if (horseRideEffect.transform.localPosition == Vector3.zero) // 骑马比赛终点
			horseRideEffect.transform.position = horseRide.position + horseRide.forward * 400f;
		// The effect is shown only when the horse-ride spot was activated for this scene.
		EnableEffect(Effects.HorseRideEffect);

		// 靶子: 在射击点前方排成一排, 每个有身体和头部碰撞体, 平时放倒
		ShootPracticeCtrl.shootTargets.Clear();
		for (int i = 0; i < shootTargets.Length; i++)
		{
			GameObject target = shootTargets[i];
			// Targets are hidden every time; only those of an active practice spot are positioned
			// and registered.
			target.SetActiveRecursively(false);
			if (!shootPractice.gameObject.active)
				continue;
			// Targets sit 15 m ahead, 3 m apart, centred on the spot. Example with 3 targets: i =
			// 0, 1, 2 give side offsets of -3, 0 and +3 m.
			target.transform.position = shootPractice.position + shootPractice.forward * 15f + shootPractice.right * (i - (shootTargets.Length - 1) * 0.5f) * 3f;
			target.transform.rotation = shootPractice.rotation * Quaternion.Euler(0, 180f, 0);
			AddTargetCollider(target, "Body", new Vector3(0, 0.8f, 0), new Vector3(0.6f, 1.2f, 0.2f), false);
			AddTargetCollider(target, "Head", new Vector3(0, 1.6f, 0), new Vector3(0.3f, 0.3f, 0.2f), true);
			ShootPracticeCtrl.shootTargets.Add(target);
		}
	}

	void InitSpot(Transform spot, bool inScene, ColliderType type, MiniMapHintsType hintsType)
	{
		spot.gameObject.SetActiveRecursively(inScene);
		if (!inScene)
			return;
		if (spot.localPosition == Vector3.zero) // 场景没摆放时错开各点
			spot.localPosition = Quaternion.Euler(0, (int)hintsType * 40f, 0) * Vector3.forward * 20f;
		SetColliderParam(spot, type);
		UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.GenerateMiniMapHints(new MiniMapHintsParam(hintsType, spot));
	}

	void AddTargetCollider(GameObject target, string name, Vector3 pos, Vector3 size, bool isHead)
	{
		// An existing child of the same name ends the call, so calling InitMiniGame again does not
		// add duplicate colliders.
		if (target.transform.Find(name) != null)
			return;
		GameObject go = new GameObject(name);
		go.transform.parent = target.transform;
		go.transform.localPosition = pos;
		go.transform.localRotation = Quaternion.identity;
		// ShootPracticeState's raycast is masked to this layer, so only these colliders can
		// register practice hits.
		go.layer = GameCtrl.ShootTargetLayer;
		go.AddComponent<BoxCollider>().size = size;
		ShootTargetCollider targetCollider = go.AddComponent<ShootTargetCollider>();
		targetCollider.shootTarget = target;
		targetCollider.isHead = isHead;
	}

	// 可触发点: 玩家走近后出现对应按钮
	public static void SetColliderParam(Transform spot, ColliderType type)
	{
		// Reuses an existing ColliderParam, so repeated calls only overwrite the collider type.
		MyTools.CheckAndAddCom<ColliderParam>(spot.gameObject).collideType = type;
	}

	public void EnableEffect(Effects effect)
	{
		// Only HorseRideEffect is handled; other effect values do nothing here and in
		// DisableEffect.
		if (effect == Effects.HorseRideEffect)
			horseRideEffect.SetActiveRecursively(horseRide.gameObject.active);
	}

	public void DisableEffect(Effects effect)
	{
		if (effect == Effects.HorseRideEffect)
			horseRideEffect.SetActiveRecursively(false);
	}
}
