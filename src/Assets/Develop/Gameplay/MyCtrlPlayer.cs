/*
 * Drives the player's cowboy and horse through a state machine whose global state is
 * MyCtrlPlayerStates.GlobalState. The constructor initialises both Players and enters the given
 * state; MyUpdate steps the machine each frame, and incoming messages are forwarded to it.
 * GameCtrl's on-horse flag decides which Player moves. Mounting and dismounting reparent the
 * cowboy, set that flag and the saved flag, and switch states. Shooting, hits and damage taken
 * update the mission's special counters and the playing UI. CheckColliders scans ColliderParam
 * objects by distance to drive EnterCollider and ExitCollider.
 */
using UnityEngine;

// 玩家控制的主角和坐骑: 移动, 骑马, 射击, 受伤
public class MyCtrlPlayer : BaseEntity
{
	// 马的冲刺时间
	public class HorseTimeCtrl
	{
		public float maxSprintTime = 3f;
		public float recoverTime = 3f;
		public float sprintLeft = 3f;

		public void InitHorseParam(MyCtrlPlayer ctrlPlayer, HorseOriData horseData)
		{
			// Both times are clamped to at least 0.1 s, so the divisions in UpdateSprint never
			// divide by zero.
			maxSprintTime = Mathf.Max(0.1f, (float)horseData.max_run_time);
			recoverTime = Mathf.Max(0.1f, (float)horseData.max_run_recover_time);
			sprintLeft = maxSprintTime;
		}

		// 返回这一帧是否在冲刺
		public bool UpdateSprint(bool sprint)
		{
			// Holding sprint with nothing left neither drains nor refills the bar; it refills only
			// while sprint is released. The refill rate is maxSprintTime/recoverTime per second,
			// so an empty bar is full after recoverTime seconds. Example: max 3 and recover 6
			// refill 0.5 per second, full after 6 s.
			bool sprinting = sprint && sprintLeft > 0;
			if (sprinting)
				sprintLeft = Mathf.Max(0, sprintLeft - Time.deltaTime);
			else if (!sprint)
				sprintLeft = Mathf.Min(maxSprintTime, sprintLeft + Time.deltaTime * maxSprintTime / recoverTime);
			// The UI receives the fraction left, from 0 to 1; for example, 1.5 of 3 shows as 0.5.
			UI_Manage.GetInstance().uiPlayingUICreator.SetCurrentHorseSprint(sprintLeft / maxSprintTime);
			return sprinting;
		}

		public void Recover()
		{
			sprintLeft = maxSprintTime;
		}
	}

	public class MyCtrlPlayerData
	{
		public PropertyAdd m_dPropertyAdd = new PropertyAdd();
		public HorseTimeCtrl m_tHorseTimeCtrl = new HorseTimeCtrl();
		public float shootWaitTime;
		public ColliderParam nearCollider;
	}

	public Player ctrlPlayer;
	public Player myHorse;
	public Player aimedTarget;
	public MyCtrlPlayerData m_dMyCtrlPlayerData = new MyCtrlPlayerData();
	private StateMachine<MyCtrlPlayer> m_pStateMachine;
	private Transform playerParent;

	public MyCtrlPlayer(Player player, Player horse, State<MyCtrlPlayer> initState)
	{
		ctrlPlayer = player;
		myHorse = horse;
		ctrlPlayer.InitPlayer(PlayerBaseType.Cowboy);
		myHorse.InitPlayer(PlayerBaseType.Horse);
		// Saved so that dismounting can put the cowboy back under this first parent.
		playerParent = ctrlPlayer.transform.parent;

		m_pStateMachine = new StateMachine<MyCtrlPlayer>(this);
		m_pStateMachine.SetGlobalState(MyCtrlPlayerStates.GlobalState.Instance);
		m_pStateMachine.SetCurrentState(initState);
		// Enter for the starting state is called here explicitly, after both the global and the
		// current state are set.
		initState.Enter(this);
	}

	public StateMachine<MyCtrlPlayer> GetFSM()
	{
		return m_pStateMachine;
	}

	public void MyUpdate()
	{
		m_pStateMachine.Update();
	}

	public override bool HandleMessage(Telegram msg)
	{
		return m_pStateMachine.HandleMessage(msg);
	}

	public bool IsRiding()
	{
		return GameCtrl.GetInstance().GetIsOnHorse();
	}

	public Player GetMovePlayer()
	{
		// The choice follows GameCtrl's flag, not this object's current state.
		return IsRiding() ? myHorse : ctrlPlayer;
	}

	public Vector3 GetPosition() { return GetMovePlayer().GetPosition(); }
	public Quaternion GetRotation() { return GetMovePlayer().GetRotation(); }

	public bool CanRideHorse()
	{
		// Riding needs the horse's Root to be set and any scene other than the bar.
		return myHorse.Root != null && GameSceneCtrl.GetCurrentScene() != GameScenes.Bar;
	}

	// 上马: 马出现在主角位置, 主角挂到马背上
	public void InitPlayerHorseRide(Transform player)
	{
		myHorse.gameObject.SetActiveRecursively(true);
		myHorse.SetPosition(ctrlPlayer.GetPosition());
		myHorse.transform.rotation = ctrlPlayer.GetRotation();
		// The cowboy is attached to the horse's HumanHangParent mount point if it has one,
		// otherwise to the horse root, with zero local offset.
		player.parent = myHorse.HumanHangParent != null ? myHorse.HumanHangParent : myHorse.transform;
		player.localPosition = Vector3.zero;
		player.localRotation = Quaternion.identity;
		ctrlPlayer.animationCtrl.PlayAnimation(1, AnimationType.horseRideIdle01, true);
		myHorse.animationCtrl.PlayAnimation(1, AnimationType.horseRideIdle01_horse, true);
		GameCtrl.GetInstance().SetIsOnHorse(true);
		GameDataSave.PlayerIsOnHorse = true;
		m_pStateMachine.ChangeState(MyCtrlPlayerStates.RidingState.Instance);
	}

	// 下马: 主角回到地面, 马隐藏
	public void SetPlayerOffHorse()
	{
		if (!IsRiding())
			return;
		// The cowboy lands one unit to the horse's right and takes its facing.
		Vector3 pos = myHorse.GetPosition() + myHorse.transform.right;
		ctrlPlayer.transform.parent = playerParent;
		ctrlPlayer.SetPosition(pos);
		ctrlPlayer.transform.rotation = myHorse.GetRotation();
		myHorse.gameObject.SetActiveRecursively(false);
		ctrlPlayer.PlayIdle();
		GameCtrl.GetInstance().SetIsOnHorse(false);
		GameDataSave.PlayerIsOnHorse = false;
		m_pStateMachine.ChangeState(MyCtrlPlayerStates.NormalState.Instance);
	}

	public void RecoverHorseSprint()
	{
		m_dMyCtrlPlayerData.m_tHorseTimeCtrl.Recover();
		UI_Manage.GetInstance().uiPlayingUICreator.SetCurrentHorseSprint(1);
	}

	// 摇杆移动: 方向相对摄像机, 推得远跑, 推得近走
	public void MoveByRock(bool sprint)
	{
		Vector2 rock = InputPool.GetRockDirection();
		Player mover = GetMovePlayer();
		// A squared length below 0.0001 (the stick under 0.01 from centre) counts as released and
		// stops the mover.
		if (rock.sqrMagnitude < 0.0001f)
		{
			mover.m_dPlayerData.currentSpeed = 0;
			return;
		}
		Transform cam = GameCtrl.GetInstance().cameraCtrl.transform;
		Vector3 forward = cam.forward;
		forward.y = 0;
		Vector3 right = cam.right;
		right.y = 0;
		// The camera axes are flattened onto the ground plane, so a tilted camera does not slow
		// the move. Stick y maps to camera forward and stick x to camera right.
		Vector3 dir = (forward.normalized * rock.y + right.normalized * rock.x).normalized;
		Player.SteerData steer = mover.m_dPlayerData.steering.m_dSteerData;
		// A stick whose squared length is under RockerForWalkSqr walks, otherwise it runs; sprint
		// overrides both.
		float speed = rock.sqrMagnitude < ParamData.RockerForWalkSqr ? steer.walkSpeed : steer.runSpeed;
		if (sprint)
			speed = steer.sprintSpeed;
		mover.Move(dir, speed);
	}

	// 开枪或挥刀
	public void Shoot()
	{
		MyCtrlPlayerData data = m_dMyCtrlPlayerData;
		// shootWaitTime is the cooldown set by the last shot or swing; any positive value blocks
		// the attack.
		if (data.shootWaitTime > 0)
			return;
		MyPlayerRealtimeData playerData = MyPlayerLoader.GetMyPlayerRealtimeData();
		GameCtrl gameCtrl = GameCtrl.GetInstance();
		MissionSpecialData special = MissionCtrl.GetInstance().m_dMissionSpecialData;
		// The knife is used when the gun is switched off or the player has no bullets for the gun
		// type.
		if (!playerData.isUsingGun || !ctrlPlayer.HasBulletsGunType())
		{
			// 刀: 攻击前方近处的敌人
			data.shootWaitTime = 0.5f;
			special.HasUseKinife = true;
			ctrlPlayer.animationCtrl.PlayLayer1("knifeAttack");
			Player target = gameCtrl.GetHeadLookTarget(ctrlPlayer);
			if (target != null && (target.GetPosition() - ctrlPlayer.GetPosition()).magnitude <= ParamData.knifeAttakRange)
				HitTarget(target, 50f * (1 + data.m_dPropertyAdd.AllDamageUp), true);
			return;
		}
		GunOriData gunData = GunLoader.GetGunOriData(playerData.gun_kind_ID);
		GunRealtimeData gunRealtime = GunLoader.GetGunRealtimeData(playerData.gun_kind_ID);
		// With an empty magazine nothing fires; the reload state starts only if CanReloadBullets
		// allows it.
		if (gunRealtime.bulletsNum <= 0)
		{
			if (ctrlPlayer.CanReloadBullets())
				m_pStateMachine.ChangeState(MyCtrlPlayerStates.ReloadState.Instance);
			return;
		}
		// The bullet is spent and the cooldown set before any target check, so a miss still costs
		// ammo.
		gunRealtime.bulletsNum--;
		data.shootWaitTime = (float)gunData.shoot_time;
		ctrlPlayer.UpdateBullets();
		ctrlPlayer.animationCtrl.PlayLayer1("shoot");
		// 开了一枪, 用的是什么枪 (命中率, 只用手枪/猎枪)
		special.HitSumNum++;
		// With |=, each flag stays true once any matching gun has fired.
		special.HasUsePistolGun |= gunData.gun_type == (int)GunType.RightGun || gunData.gun_type == (int)GunType.DoubleGun;
		special.HasUseRilfe |= gunData.gun_type == (int)GunType.LongGunRilfe;
		special.HasUseShotgun |= gunData.gun_type == (int)GunType.LongGunShotgun;
		gameCtrl.SetIsHoldingGun(true);
		MissionCtrl.GetInstance().PlayerAttackedNpc(GetPosition());

		// 站定瞄准打头, 跑动中打身体; 射线先碰到谁的头/身体就打中谁
		Player aimed = aimedTarget;
		if (aimed == null)
			return;
		Vector3 from = ctrlPlayer.Neck.position;
		// A released stick (standing still) aims at the head box; a moving stick aims at the body
		// box. This uses the same threshold as MoveByRock.
		Collider aimedBox = InputPool.GetRockDirection().sqrMagnitude < 0.0001f ? aimed.headBoxCollider : aimed.bodyBoxCollider;
		Vector3 to = aimedBox.bounds.center;
		RaycastHit hit;
		// The ray skips the player's own horse layer and stops at the gun's range. The first
		// collider it meets decides the hit, so something in between takes the shot.
		if (!Physics.Raycast(from, to - from, out hit, (float)gunData.gun_range, GameCtrl.GunHitLayer & ~GameCtrl.MyHorseLayerMask))
			return;
		Player hitPlayer = (Player)hit.collider.GetComponentInParent(typeof(Player));
		// The shot still counts as fired when the hit is not on a valid enemy Player.
		if (hitPlayer == null || hitPlayer.m_player == null || hitPlayer == ctrlPlayer || hitPlayer == myHorse)
			return;
		float damage = (float)gunData.gun_atk * (1 + data.m_dPropertyAdd.AllDamageUp);
		special.HitNum++;
		// Example: gun_atk 10 with AllDamageUp 0.5 gives 15, and a head ratio of 2 makes that 30.
		if (hitPlayer == aimed && aimedBox == aimed.headBoxCollider) // 打到瞄准的人就是打到瞄准的头 (先碰到的可能是它自己的伤害碰撞体)
		{
			damage *= ParamData.GunHitHeadHurtRadio;
			special.HeadShotNum++;
			UI_Manage.GetInstance().uiPlayingUICreator.ShowHeadshoot();
		}
		HitTarget(hitPlayer, damage, false);
	}

	// 锁定前方最近的敌人, 界面上的瞄准框跟着它
	public void UpdateAimedTarget()
	{
		Player target = GameCtrl.GetInstance().GetHeadLookTarget(ctrlPlayer);
		// The UI is touched only when the target changes, including changes to or from null.
		if (target == aimedTarget)
			return;
		aimedTarget = target;
		UI_PlayingUI_Creator ui = UI_Manage.GetInstance().uiPlayingUICreator;
		if (target == null)
			ui.HideAimFollowTagetUI();
		else
		{
			ui.ShowAimFollowTagetUI();
			ui.SetAimFollowTarget(target.Neck);
		}
	}

	// 打中目标; 任务的额外目标记下: 刀杀的, 没骑马杀的, 一枪没打死的
	void HitTarget(Player target, float damage, bool byKnife)
	{
		MissionSpecialData special = MissionCtrl.GetInstance().m_dMissionSpecialData;
		// Targets that are already dead get no damage and change no counters.
		if (target.m_player.IsDead())
			return; // 尸体不再算
		MessageDispatcher.Instance.DispatchMsg(-1, target.m_player.ID(), FSMMessageType.BeHurt, damage);
		// IsDead is read again after the dispatch. A gun hit that leaves the target alive clears
		// KillEnemyOneShoot; a knife hit leaves it as it was.
		if (!target.m_player.IsDead())
			special.KillEnemyOneShoot &= byKnife;
		else if (byKnife)
			special.KnifeKillEnmiesNum++;
		// Counts every kill made on foot, whether by knife or by gun.
		if (target.m_player.IsDead() && !IsRiding())
			special.KillEnemyNotOnHorseNum++;
	}

	// 主角受伤: 防御减免, 扣血, 死亡
	public void BeHurt(float attack)
	{
		MyPlayerRealtimeData playerData = MyPlayerLoader.GetMyPlayerRealtimeData();
		// Damage after defence is truncated to an int, with a minimum of 1. Attack 10 with defence
		// 0.25 removes 7 (7.5 truncated); attack 0.5 still removes 1.
		int sub = Mathf.Max(1, (int)(attack * (1 - m_dMyCtrlPlayerData.m_dPropertyAdd.defence)));
		playerData.current_blood -= sub;
		MissionCtrl.GetInstance().m_dMissionSpecialData.hasBeHurt = true;
		if (playerData.current_blood <= 0)
		{
			// Blood is clamped at 0 and MyCtrl_Die is sent to this entity.
			playerData.current_blood = 0;
			MessageDispatcher.Instance.DispatchMsg(-1, ID(), FSMMessageType.MyCtrl_Die);
		}
		UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateBlood();
		UI_Manage.GetInstance().uiPlayingUICreator.CheckBloodHints();
	}

	// 靠近触发区: 显示跟随按钮; 靠近掉落物: 直接拾取
	public void EnterCollider(ColliderParam param)
	{
		if (param.collideType == ColliderType.DropItem)
		{
			// Drop items go to MissionCtrl at once and never become nearCollider, so they never
			// block other triggers.
			MissionCtrl.GetInstance().PlayerNearDropItem(param.gameObject, param.collideType);
			return;
		}
		// Only one non-drop trigger is tracked at a time.
		m_dMyCtrlPlayerData.nearCollider = param;
		UI_Manage ui = UI_Manage.GetInstance();
		ui.uiPlayingUICreator.SetUIFollowTarget(param, ui.uiCamera, GameCtrl.GetInstance().cameraCtrl.MainCamera);
		ui.uiPlayingUICreator.SetUIFollowActive(true);
		ColliderMissionParam missionParam = param.extraCollider as ColliderMissionParam;
		if (missionParam != null)
			MissionCtrl.GetInstance().PlayerEnterMissionRegion(missionParam.missionType, missionParam.missionID);
	}

	public void ExitCollider(ColliderParam param)
	{
		// Exits from any collider other than the tracked one are ignored.
		if (m_dMyCtrlPlayerData.nearCollider != param)
			return;
		m_dMyCtrlPlayerData.nearCollider = null;
		UI_Manage.GetInstance().uiPlayingUICreator.SetUIFollowActive(false);
		ColliderMissionParam missionParam = param.extraCollider as ColliderMissionParam;
		if (missionParam != null)
			MissionCtrl.GetInstance().PlayerExitMissionRegion(missionParam.missionType, missionParam.missionID);
	}

	// 每帧检查身边的触发区
	public void CheckColliders()
	{
		ColliderParam near = m_dMyCtrlPlayerData.nearCollider;
		Vector3 pos = GetPosition();
		// The (object) cast tests for a real reference, while near == null uses Unity's overloaded
		// check, which is also true for a destroyed object. A destroyed, inactive or out-of-radius
		// trigger is exited.
		if ((object)near != null && (near == null || !near.gameObject.active || (near.transform.position - pos).magnitude > near.radius))
			ExitCollider(near);
		foreach (ColliderParam param in Object.FindObjectsOfType(typeof(ColliderParam)))
		{
			// Drop items are entered whenever they are in radius. Among other triggers the first
			// one found wins, because it fills nearCollider and the rest then fail the null test.
			if ((param.collideType == ColliderType.DropItem || m_dMyCtrlPlayerData.nearCollider == null) && param.gameObject.active && (param.transform.position - pos).magnitude <= param.radius)
				EnterCollider(param);
		}
	}
}
