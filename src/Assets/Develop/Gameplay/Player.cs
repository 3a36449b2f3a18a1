/*
 * Holds the scene side of one character, animal or mount: its bone and mount transforms, its
 * trigger colliders, its weapon objects and its simple movement. InitPlayer builds the logic
 * object (m_player) that points back to this component. SetPlayerBones then finds or creates the
 * mount points, and it passes the model root to m_player only if InitPlayer ran first. Movement
 * writes the transform directly and runs only when an outside caller invokes MyUpdate, Move or
 * MoveTowards. The bullet helpers use the controlled player's current gun from MyPlayerLoader and
 * the per-type pack counts stored in GameDataSave.
 */
using System.Collections.Generic;
using UnityEngine;

// 场景中的人物/动物/坐骑: 模型骨骼, 武器挂点, 移动, 数据
public class Player : MonoBehaviour
{
	/// <summary>
	/// SetGunMount uses RightHand to put guns on the hand bones; the other three values park them
	/// on Root or UpperArm.
	/// </summary>
	public enum GunMountPos { RightHand, RightFoot, DoubleFoots, MiddleBack }

	public class MaxSpeedData
	{
		public bool CanSprint;
		public float MaxWalkSpeed = 1.5f, MaxRunSpeed = 4f, MaxSprintSpeed = 6f, MaxSprintTime, SprintRecoverTime;
		public float NormalAcc = 5f, SprintAcc = 5f, Dec = 5f;
	}
	public class MoveParam { public MaxSpeedData m_dMaxSpeed = new MaxSpeedData(); }
	public class SteerData
	{
		public float walkSpeed, runSpeed, sprintSpeed, acc, dec;
		/// <summary>
		/// Copies the walk, run and sprint speeds, NormalAcc as acc and Dec as dec. SteerData
		/// fields start at 0, so MoveTowards moves at speed 0 until this has run.
		/// </summary>
		public void SetMaxSpeed(MaxSpeedData max)
		{
			walkSpeed = max.MaxWalkSpeed; runSpeed = max.MaxRunSpeed; sprintSpeed = max.MaxSprintSpeed;
			acc = max.NormalAcc; dec = max.Dec;
		}
	}
	public class Steering { public SteerData m_dSteerData = new SteerData(); }
	public class PlayerData
	{
		public MoveParam m_dMoveParam = new MoveParam();
		public Steering steering = new Steering();
		/// <summary>
		/// Holds the speed last asked of Move, not a measured one: MoveTowards sets it to 0 on
		/// arrival, and SetCurrentMoveStates does so for Idle.
		/// </summary>
		public float currentSpeed;
	}

	// 骨骼与挂点 (属性: 不由场景自动填充)
	public Transform Root { get; set; }
	public Transform Neck { get; set; }
	public Transform UpperArm { get; set; }
	public Transform HumanHangParent { get; set; }
	public Transform LeftObject { get; set; }
	public Transform RightObject { get; set; }
	public Transform NPC { get; set; }
	public Collider MoveCollider { get; set; }
	public Collider headBoxCollider { get; set; }
	public Collider bodyBoxCollider { get; set; }
	public GameObject Shadow { get; set; }
	public GameObject gunL { get; set; }
	public GameObject gunM { get; set; }
	public GameObject gunR { get; set; }
	public GameObject knife { get; set; }

	public Horse horse;
	public MonsterAIConfigData m_dAIConfigData;
	public PlayerData m_dPlayerData = new PlayerData();
	/// <summary>
	/// Logic object created by InitPlayer; OnDestroy removes it from BaseEntity.
	/// </summary>
	public PlayerBase m_player;

	private AnimationCtrl m_animationCtrl;
	public AnimationCtrl animationCtrl
	{
		// Looked up through MyTools.CheckAndAddCom on first read and then cached; the setter can
		// replace the cached value.
		get { if (m_animationCtrl == null) m_animationCtrl = MyTools.CheckAndAddCom<AnimationCtrl>(gameObject); return m_animationCtrl; }
		set { m_animationCtrl = value; }
	}
	public NavMeshAgent navMeshAgent
	{
		// Not cached, so every access goes through MyTools.CheckAndAddCom again.
		get { return MyTools.CheckAndAddCom<NavMeshAgent>(gameObject); }
	}

	public GunType currentGunType = GunType.RightGun;
	public CommonMoveStates.MoveType moveType = CommonMoveStates.MoveType.Idle;
	/// <summary>
	/// Read by MyUpdate only while moveType is Follow.
	/// </summary>
	public Player moveTarget { get; set; }
	private List<Renderer> skinRenderers = new List<Renderer>();
	private Transform qdParent;

	/// <summary>
	/// The previous logic object gets its m_dPlayer cleared before replacement, so it no longer
	/// drives this model. Zombies and Ogre start in their GenerateState instance; every other type
	/// gets a plain PlayerBase.
	/// </summary>
	public void InitPlayer(PlayerBaseType type)
	{
		if (m_player != null)
			m_player.m_dPlayer = null; // 旧的逻辑不再管这个模型 (敌人管理器随后去掉它)
		switch (type)
		{
		case PlayerBaseType.Zombies:
			m_player = new Zombies(type, this, ZombiesStates.GenerateState.Instance);
			break;
		case PlayerBaseType.Ogre:
			m_player = new Ogre(type, this, OgreStates.GenerateState.Instance);
			break;
		default:
			m_player = new PlayerBase(type, this);
			break;
		}
	}

	/// <summary>
	/// Not a Unity message: the caller must invoke it each frame. Following walks (run false) and
	/// stops within 2 units of the target.
	/// </summary>
	public void MyUpdate()
	{
		if (!IsActive())
			return;
		if (moveType == CommonMoveStates.MoveType.Follow && moveTarget != null)
			MoveTowards(moveTarget.GetPosition(), 2f, false);
	}

	// 朝目标移动, 到 stopDis 以内停下; 返回是否已到达
	public bool MoveTowards(Vector3 dest, float stopDis, bool run)
	{
		Vector3 dir = dest - GetPosition();
		// Only horizontal distance counts. For example, a target 3 up and 1 ahead has magnitude 1,
		// which is within a stopDis of 2, so it counts as reached.
		dir.y = 0;
		if (dir.magnitude <= stopDis)
		{
			m_dPlayerData.currentSpeed = 0;
			return true;
		}
		// dir is normalised here, so the distance covered depends only on the chosen speed.
		Move(dir.normalized, run ? m_dPlayerData.steering.m_dSteerData.runSpeed : m_dPlayerData.steering.m_dSteerData.walkSpeed);
		return false;
	}

	public void Move(Vector3 dir, float speed)
	{
		m_dPlayerData.currentSpeed = speed;
		// Below 0.0001 squared (length under 0.01), it returns without moving, which keeps
		// LookRotation away from a near-zero vector; the speed has still been recorded.
		if (dir.sqrMagnitude < 0.0001f)
			return;
		// Scaled by frame time: at walkSpeed 1.5 and a 0.02 s frame, the step is 0.03 units.
		transform.position = transform.position + dir * speed * Time.deltaTime;
		transform.rotation = Quaternion.LookRotation(dir);
	}

	public void SetCurrentMoveStates(CommonMoveStates.MoveType type)
	{
		SetCurrentMoveStates(type, null);
	}

	/// <summary>
	/// Only Idle resets the speed; other types keep the last value until the next Move.
	/// </summary>
	public void SetCurrentMoveStates(CommonMoveStates.MoveType type, Player target)
	{
		moveType = type;
		moveTarget = target;
		if (type == CommonMoveStates.MoveType.Idle)
			m_dPlayerData.currentSpeed = 0;
	}

	public Vector3 GetPosition() { return transform.position; }
	public Quaternion GetRotation() { return transform.rotation; }
	public Vector3 Heading() { return transform.forward; }
	public void SetPosition(Vector3 pos) { transform.position = pos; }
	public void SetRotation(float angleY) { transform.rotation = Quaternion.Euler(0, angleY, 0); }
	public void SetNavMesEnable(bool enable) { navMeshAgent.enabled = enable; }
	public bool IsActive() { return gameObject.active; }

	public void SetActive(bool active)
	{
		// The Shadow is switched on again explicitly when activating; deactivation leaves it alone
		// unless it is a child.
		gameObject.SetActiveRecursively(active);
		if (active && Shadow != null)
			Shadow.SetActiveRecursively(true);
	}

	// 查找模型中的骨骼, 没有的挂点建在模型根下
	public void SetPlayerBones(Transform root, ModelBonesType type)
	{
		// NPC and Root both become the given root. Each named mount comes from FindOrCreate, so
		// every field here is non-null afterwards.
		Root = root;
		Neck = FindOrCreate(root, "Neck");
		UpperArm = FindOrCreate(root, "UpperArm");
		RightObject = FindOrCreate(root, "RightHand");
		LeftObject = FindOrCreate(root, "LeftHand");
		HumanHangParent = FindOrCreate(root, "HumanHangParent");
		NPC = root;
		// A neck at the local origin, as a freshly created one is, moves 1.6 up so the head box
		// sits at head height.
		if (Neck.localPosition == Vector3.zero)
			Neck.localPosition = Vector3.up * 1.6f;
		BoxCollider head = MyTools.CheckAndAddCom<BoxCollider>(Neck.gameObject), body = MyTools.CheckAndAddCom<BoxCollider>(root.gameObject);
		head.size = Vector3.one * 0.5f;
		head.enabled = body.enabled = true;
		body.center = Vector3.up * 0.6f;
		// The body box is centred 0.6 up with height 1.2, so it spans 0 to 1.2 on the root's local
		// Y axis.
		body.size = new Vector3(0.8f, 1.2f, 0.8f);
		headBoxCollider = head;
		bodyBoxCollider = body;
		// Both boxes are triggers, so they register hits without pushing anything.
		headBoxCollider.isTrigger = true;
		bodyBoxCollider.isTrigger = true;
		// An existing MoveCollider is kept; a capsule is fetched or added only when none was set.
		if (MoveCollider == null)
			MoveCollider = MyTools.CheckAndAddCom<CapsuleCollider>(gameObject);
		// Takes effect only if InitPlayer has already created m_player.
		if (m_player != null)
			m_player.m_dPlayerBaseData.m_dProperty.modelRootTrans = root;
	}

	Transform FindOrCreate(Transform root, string name)
	{
		// Looks the child up by name through ModelTypeConvert. A missing one becomes an empty
		// child at the root's origin with no rotation.
		Transform t = ModelTypeConvert.GetChildTransform(root.gameObject, name);
		if (t != null)
			return t;
		GameObject go = new GameObject(name);
		go.transform.parent = root;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		return go.transform;
	}

	public void FindSkinMeshRenders()
	{
		// Cleared first so repeated calls do not duplicate entries; a null Root leaves the list
		// empty.
		skinRenderers.Clear();
		if (Root != null)
			skinRenderers.AddRange(Root.GetComponentsInChildren<SkinnedMeshRenderer>());
	}

	public void SetHeadLookParam() { lookEnable = true; }
	public void InitGunLookParam() { lookEnable = true; }
	public bool lookEnable;
	public void DisableLook(LookType type, float time) { lookEnable = false; }

	public void EnableMoveCollider() { if (MoveCollider != null) MoveCollider.enabled = true; }
	public void DisableMoveCollider() { if (MoveCollider != null) MoveCollider.enabled = false; }

	public void SetShadowEnable(bool enable)
	{
		if (Shadow != null)
			Shadow.SetActiveRecursively(enable);
	}

	public void PlayIdle()
	{
		animationCtrl.PlayAnimation(1, AnimationType.Idle_01, true);
	}

	public void PlayQdIdle()
	{
		animationCtrl.PlayAnimation(1, 0.0f, AnimationType.duelIdle01, true);
	}

	// 快速拔枪: 左右移动时挂到临时父节点, 结束后恢复
	public void RecoverQdMoveLeftRightParent()
	{
		// Restores the saved parent once and then forgets it, so a second call does nothing.
		if (qdParent != null)
		{
			transform.parent = qdParent;
			qdParent = null;
		}
	}

	public void SetCurrentGunType(GunType type)
	{
		currentGunType = type;
		// Every gun change puts the weapons back in the hands.
		SetGunMount(GunMountPos.RightHand);
	}

	public bool HasBulletsGunType()
	{
		// Knife is the only type treated as using no bullets.
		return currentGunType != GunType.Knife;
	}

	// 枪挂在手上/腿上/背上
	public void SetGunMount(GunMountPos pos)
	{
		// For RightHand, a knife leaves the guns where they are. Shotgun and rifle put gunM in the
		// right hand; any other gun puts gunR right and gunL left. The foot cases hang the pistols
		// on Root, and MiddleBack hangs gunM on UpperArm.
		switch (pos)
		{
		case GunMountPos.RightHand:
			if (currentGunType == GunType.Knife)
				break;
			if (currentGunType == GunType.LongGunShotgun || currentGunType == GunType.LongGunRilfe)
				Mount(gunM, RightObject);
			else
			{
				Mount(gunR, RightObject);
				Mount(gunL, LeftObject);
			}
			break;
		case GunMountPos.RightFoot:
			Mount(gunR, Root);
			break;
		case GunMountPos.DoubleFoots:
			Mount(gunR, Root);
			Mount(gunL, Root);
			break;
		case GunMountPos.MiddleBack:
			Mount(gunM, UpperArm);
			break;
		}
	}

	void Mount(GameObject weapon, Transform parent)
	{
		// A missing weapon or bone is skipped silently, and the local pose is zeroed so the weapon
		// sits at the bone's origin.
		if (weapon == null || parent == null)
			return;
		weapon.transform.parent = parent;
		weapon.transform.localPosition = Vector3.zero;
		weapon.transform.localRotation = Quaternion.identity;
	}

	public void MountGunToFoot()
	{
		// Both pistols go to Root and the long gun to UpperArm.
		SetGunMount(GunMountPos.DoubleFoots);
		SetGunMount(GunMountPos.MiddleBack);
	}

	public void MountKnifeToRightHand()
	{
		Mount(knife, RightObject);
	}

	// 当前枪的数据
	public GunOriData GetCurrentGunData()
	{
		// Reads the controlled player's gun id, not this component's currentGunType.
		return GunLoader.GetGunOriData(MyPlayerLoader.GetMyPlayerRealtimeData().gun_kind_ID);
	}

	// 背包中该枪子弹的数量
	public static int GetPackBullets(GunOriData gunData)
	{
		// Any bullet type other than Rilfe or Shotgun counts as pistol ammunition.
		switch ((BulletType)BulletLoader.GetBulletOriData(gunData.bullet_ID).bullet_type)
		{
		case BulletType.Rilfe: return GameDataSave.RilfeBullet;
		case BulletType.Shotgun: return GameDataSave.ShotgunBullet;
		default: return GameDataSave.PistolBullet;
		}
	}

	public static void SetPackBullets(GunOriData gunData, int num)
	{
		// Uses the same mapping as GetPackBullets, so a read and a write for one gun always touch
		// the same counter.
		switch ((BulletType)BulletLoader.GetBulletOriData(gunData.bullet_ID).bullet_type)
		{
		case BulletType.Rilfe: GameDataSave.RilfeBullet = num; break;
		case BulletType.Shotgun: GameDataSave.ShotgunBullet = num; break;
		default: GameDataSave.PistolBullet = num; break;
		}
	}

	public bool CanReloadBullets()
	{
		// Requires a gun that uses bullets, a magazine below bullet_num and a pack above 0. For
		// example, 4 of 6 with 30 in the pack can reload; 6 of 6, or 4 of 6 with an empty pack,
		// cannot.
		if (!HasBulletsGunType())
			return false;
		int id = MyPlayerLoader.GetMyPlayerRealtimeData().gun_kind_ID;
		GunOriData gunData = GunLoader.GetGunOriData(id);
		return GunLoader.GetGunRealtimeData(id).bulletsNum < (int)gunData.bullet_num && GetPackBullets(gunData) > 0;
	}

	// 刷新界面上的子弹数: 弹夹/背包
	public void UpdateBullets()
	{
		int id = MyPlayerLoader.GetMyPlayerRealtimeData().gun_kind_ID;
		GunOriData gunData = GunLoader.GetGunOriData(id);
		// Pushes the magazine count and the pack count, which the label shows as magazine/pack.
		UI_Manage.GetInstance().uiPlayingUICreator.UpdateGunBullets(GunLoader.GetGunRealtimeData(id).bulletsNum, GetPackBullets(gunData));
		UI_Manage.GetInstance().uiPlayingUICreator.CheckShootAndReloadButton(); // 能换弹时才显示换弹按钮
		UI_Manage.GetInstance().uiPlayingUICreator.CheckBuyBulletHints(id);
	}

	void OnDestroy()
	{
		// Unregisters the logic object when the model is destroyed.
		if (m_player != null)
			BaseEntity.RemoveEntity(m_player);
	}
}
