/*
 * Runs one NPC or animal on top of its Player model: MyUpdate acts each frame on aiMode, and
 * HandleMessage sets aiMode from FSM messages and passes BeHurt on. BeHurt lowers blood, refreshes
 * the blood bar and damage text, and turns a calm model to attack or flee. It calls Die when blood
 * reaches zero. Die marks the model Dead, disables its colliders and removes it from the enemy
 * factory and the mission. It then spawns a drop through DropItems and has the factory clear the
 * model 3 seconds later. A Dead model ignores messages, and MyUpdate has no case for Idle,
 * Controlled or Dead.
 */
using UnityEngine;

// 人物的逻辑部分: 数据, 受伤, 死亡, 掉落, 简单AI (闲置/游荡/跟随/攻击)
public class PlayerBase : BaseEntity
{
	public class PropertyData
	{
		public PlayerBaseType baseType;
		public ModelBonesType modelType;
		public int m_dMaxBlood = 100;
		/// <summary>
		/// BeHurt takes at least 1 per hit and clamps this at 0, and Die runs when it reaches 0.
		/// </summary>
		public int m_dCurrentBlood = 100;
		public Transform modelRootTrans;
		public int soundType, soundPara0, soundPara1, soundPara2;
	}
	public class AIData
	{
		public int ID;
		public AnimalType animalType;
		public ScenePosType scenePosType;
		public bool canAttack;
		public float attack;
		public float attackWaitTime = 1f;
		/// <summary>
		/// Compared with Random.value in UpdateAttack: 1 lands every attack, 0.25 about one in
		/// four.
		/// </summary>
		public float HitRate = 1f;
		public float freq;
		/// <summary>
		/// gunID &gt;= 0 marks a shooter: UpdateAttack closes to range 15 instead of 2, and only a
		/// shooter uses the bullet counters.
		/// </summary>
		public int gunID = -1;
		public float maxBulletNum;
		/// <summary>
		/// Spent one per attack; at 0 the next due attack refills it to maxBulletNum instead of
		/// firing.
		/// </summary>
		public float currentBulletNum;
		public bool zombiesIsCrawl;
		/// <summary>
		/// When set, DropItems uses dropItemID rather than the model's AI config.
		/// </summary>
		public bool hasDropItem;
		public bool mustPickDropItem;
		public int dropItemID = -1;
		public EnemyNpcOriData enemyNpcOriData;
		public Police_Infos policeOriData;
		/// <summary>
		/// Set on ModelGenerate for police players; while it is non-null, MyUpdate switches between
		/// Idle and Attack by distance.
		/// </summary>
		public Police_ChaseRule policeRuleOriData;
	}
	public class RealTimeData
	{
		public int current_blood;
	}
	public class PlayerBaseData
	{
		public PropertyData m_dProperty = new PropertyData();
		public AIData m_dAIdata = new AIData();
		public RealTimeData m_dRealTimeData = new RealTimeData();
		/// <summary>
		/// Quick-draw counters: GameQuickDrawBegin resets QdCurNum to 0 and QdCurStep to 1, and
		/// loads QdMoveNum and QdMoveStep from QuickDrawCtrl.
		/// </summary>
		public float QdCurNum, QdMoveNum, QdMoveStep;
		public int QdCurStep;
		/// <summary>
		/// Picks the quick-draw side: left moves at -QuickDrawMoveSpeedL along the model's right
		/// axis, otherwise at +QuickDrawMoveSpeedR.
		/// </summary>
		public bool isMoveLeft;
	}

	public enum AIMode { Idle, Controlled, Wander, Follow, Attack, QuickDraw, Dead }

	public PlayerBaseData m_dPlayerBaseData = new PlayerBaseData();
	public Player m_dPlayer;
	public Player m_dMyHorseOrPlayer;
	// AI配置存在模型(Player)上
	public MonsterAIConfigData m_dAIConfigData { get { return m_dPlayer.m_dAIConfigData; } set { m_dPlayer.m_dAIConfigData = value; } }
	public GunCarryData m_dGunCarryData;

	public AIMode aiMode = AIMode.Idle;
	/// <summary>
	/// Only UpdateAttack changes it, so it keeps its value across mode switches.
	/// </summary>
	protected float m_fAttackTimer;
	public float m_fStateTimer;
	protected Vector3 m_vWanderDest;
	/// <summary>
	/// Centre of wandering: the spawn position from the constructor, replaced by the current
	/// position on WalkRondom.
	/// </summary>
	protected Vector3 m_vHomePos;

	/// <summary>
	/// Leaves m_dPlayer null, so MyUpdate and HandleMessage do nothing until it is assigned.
	/// </summary>
	public PlayerBase()
	{
	}

	public PlayerBase(PlayerBaseType type, Player player)
	{
		m_dPlayer = player;
		m_dPlayerBaseData.m_dProperty.baseType = type;
		m_vHomePos = player.GetPosition();
	}

	public void SetMyHorseOrRider(Player other)
	{
		m_dMyHorseOrPlayer = other;
	}

	public bool IsDead()
	{
		return aiMode == AIMode.Dead;
	}

	public virtual void MyUpdate()
	{
		if (m_dPlayer == null || !m_dPlayer.IsActive())
			return;
		// 警察按追捕规则: 主角跑出放弃距离就不追了, 回到追捕距离内再追
		Police_ChaseRule rule = m_dPlayerBaseData.m_dAIdata.policeRuleOriData;
		if (rule != null)
		{
			float distance = (GameCtrl.GetInstance().m_pCtrlPlayer.GetPosition() - m_dPlayer.GetPosition()).magnitude;
			// With chaseDistance below giveUpDistance, e.g. 20 and 30, a policeman at 25 stays in
			// whichever of Idle or Attack it is in.
			if (aiMode == AIMode.Attack && distance > rule.giveUpDistance)
				aiMode = AIMode.Idle;
			else if (aiMode == AIMode.Idle && distance < rule.chaseDistance)
				aiMode = AIMode.Attack;
		}
		switch (aiMode)
		{
		case AIMode.Wander:
			// Whenever MoveTowards returns true, a new target is drawn within 5 units of home on x
			// and z.
			if (m_dPlayer.MoveTowards(m_vWanderDest, 0.5f, false))
				m_vWanderDest = m_vHomePos + new Vector3(Random.Range(-5f, 5f), 0, Random.Range(-5f, 5f));
			break;
		case AIMode.Follow:
			m_dPlayer.MoveTowards(GameCtrl.GetInstance().m_pCtrlPlayer.GetPosition(), 2f, true);
			break;
		case AIMode.Attack:
			UpdateAttack(m_dPlayerBaseData.m_dAIdata.gunID >= 0 ? 15f : 2f); // 有枪的远处开枪, 动物扑上来咬
			break;
		case AIMode.QuickDraw:
			// 拔枪决斗: 向一边走 QdMoveStep 步 (一步半秒) 算一次, 走完 QdMoveNum 次才拔枪 (QuickDrawCtrl)
			if (QuickDrawCtrl.GetQuickDrawMoveState(this) == QuickDrawAiMoveState.MoveFinish)
				break;
			// Moves the transform directly, not through MoveTowards; at speed 2, one half-second
			// step covers 1 unit.
			m_dPlayer.transform.position += m_dPlayer.transform.right * (m_dPlayerBaseData.isMoveLeft ? -ParamData.QuickDrawMoveSpeedL : ParamData.QuickDrawMoveSpeedR) * Time.deltaTime;
			// Every 0.5 s counts as one step; time past 0.5 is dropped when the timer resets.
			if ((m_fStateTimer += Time.deltaTime) < 0.5f)
				break;
			m_fStateTimer = 0;
			QuickDrawCtrl.AddQuickDrawMoveStep(this);
			break;
		}
	}

	// 追击主角, 进入射程后每隔 attackWaitTime 攻击一次
	protected void UpdateAttack(float range)
	{
		AIData ai = m_dPlayerBaseData.m_dAIdata;
		Vector3 target = GameCtrl.GetInstance().m_pCtrlPlayer.GetPosition();
		// The attack timer only advances while MoveTowards returns true for this range and
		// canAttack is set.
		if (!m_dPlayer.MoveTowards(target, range, true) || !ai.canAttack)
			return;
		m_fAttackTimer += Time.deltaTime;
		if (m_fAttackTimer < ai.attackWaitTime)
			return;
		m_fAttackTimer = 0;
		// With maxBulletNum 3, three attacks fire, the fourth due attack only refills, then three
		// more fire; without a gun, or with maxBulletNum 0, no bullets are counted.
		if (ai.gunID >= 0 && ai.maxBulletNum > 0)
		{
			if (ai.currentBulletNum <= 0)
			{
				ai.currentBulletNum = ai.maxBulletNum;
				return;
			}
			ai.currentBulletNum--;
		}
		if (Random.value <= ai.HitRate)
			AttackMyPlayer(ai.attack);
	}

	// 打中主角
	public void AttackMyPlayer(float attack)
	{
		GameCtrl gameCtrl = GameCtrl.GetInstance();
		// Every hit through this method, UpdateAttack's included, is dropped while GetCanHitPlayer
		// is false.
		if (!gameCtrl.GetCanHitPlayer())
			return;
		gameCtrl.m_pCtrlPlayer.BeHurt(attack);
	}

	public override bool HandleMessage(Telegram msg)
	{
		if (m_dPlayer == null || IsDead())
			return false;
		switch (msg.Msg)
		{
		case FSMMessageType.BeControlled:
		case FSMMessageType.BeingRide:
			// Controlled has no case in MyUpdate and lies outside the police switch, so MyUpdate
			// does nothing for it.
			aiMode = AIMode.Controlled;
			return true;
		case FSMMessageType.InitState:
		case FSMMessageType.Idle:
		case FSMMessageType.Mission_Idle:
		case FSMMessageType.EnterMissionArea:
		case FSMMessageType.ExitMissionArea:
		case FSMMessageType.Mission_NpcBlacksmith:
		case FSMMessageType.Mission_NpcBountyHunter:
		case FSMMessageType.Mission_NpcDancer:
		case FSMMessageType.Mission_NpcGroom:
		case FSMMessageType.Mission_NpcHorse:
		case FSMMessageType.Mission_NpcSheriff:
		case FSMMessageType.Mission_NpcShopowner:
		case FSMMessageType.Mission_NpcWaiter:
			aiMode = AIMode.Idle;
			m_dPlayer.PlayIdle();
			return true;
		case FSMMessageType.WalkRondom:
			aiMode = AIMode.Wander;
			m_vHomePos = m_vWanderDest = m_dPlayer.GetPosition();
			return true;
		case FSMMessageType.FollowPlayerToDest:
			aiMode = AIMode.Follow;
			m_dPlayer.m_dPlayerData.steering.m_dSteerData.SetMaxSpeed(m_dPlayer.m_dPlayerData.m_dMoveParam.m_dMaxSpeed); // 表里没有速度的 (要带回的人) 按默认速度跟上
			return true;
		case FSMMessageType.ModelGenerate:
			// Town NPCs branch to wandering; all others, police included, fall through to Attack,
			// and police first load the chase rule named by their info row.
			if (MissionCtrl.GetInstance().nonTaskNonPerNpcPlayers.Contains(m_dPlayer))
				goto case FSMMessageType.WalkRondom; // 镇上的人出来后四处走动
			if (MissionCtrl.GetInstance().policePlayers.Contains(m_dPlayer))
				m_dPlayerBaseData.m_dAIdata.policeRuleOriData = PoliceLoader.GetPoliceChaseOriData(PoliceLoader.GetPoliceInfo(m_dPlayerBaseData.m_dAIdata.ID).ChaseRule);
			goto case FSMMessageType.RideAttack;
		case FSMMessageType.RideAttack:
		case FSMMessageType.Npc_Tutorial:
			aiMode = AIMode.Attack;
			return true;
		case FSMMessageType.PlayerAttackNpc:
			// 走动的平民被惊动后逃离主角
			if (aiMode == AIMode.Wander)
			{
				// Flee target 10 units straight away from msg.ExtraInfo, which must box a Vector3:
				// a model at (0,0,0) with the source at (3,0,4) gets (-6,0,-8). A source at the
				// model's own position gives a zero direction, so the target is where it stands.
				m_vWanderDest = m_dPlayer.GetPosition() + (m_dPlayer.GetPosition() - (Vector3)msg.ExtraInfo).normalized * 10f;
				aiMode = AIMode.Wander;
			}
			return true;
		case FSMMessageType.GameQuickDrawBegin:
			aiMode = AIMode.QuickDraw;
			m_dPlayer.SetPosition(QuickDrawPosCtrl.GetInstance().EnemyStartPos.position); // 每回合从出生点开始走
			m_dPlayerBaseData.QdCurNum = 0;
			m_dPlayerBaseData.QdCurStep = 1;
			m_dPlayerBaseData.QdMoveNum = QuickDrawCtrl.GetMoveNum();
			m_dPlayerBaseData.QdMoveStep = QuickDrawCtrl.GetMoveStep();
			m_dPlayer.PlayQdIdle();
			return true;
		case FSMMessageType.BeHurt:
			// ExtraInfo must box a float; a boxed int or double throws on unboxing.
			BeHurt((float)msg.ExtraInfo);
			return true;
		}
		return false;
	}

	// 受伤: 扣血, 刷新血条, 飘字, 死亡
	public virtual void BeHurt(float damage)
	{
		PropertyData property = m_dPlayerBaseData.m_dProperty;
		// Truncates and charges at least 1: 0.4 costs 1, 7.9 costs 7.
		int sub = Mathf.Max(1, (int)damage);
		property.m_dCurrentBlood = Mathf.Max(0, property.m_dCurrentBlood - sub);
		UI_Manage.GetInstance().uiPlayingUIBloods.SetCurrentBlood(m_dPlayer.Neck, property.m_dCurrentBlood, property.m_dMaxBlood);
		UI_Manage.GetInstance().uiPlayingUISubBloods.GenerateEnemySubBlood(sub, m_dPlayer.Neck);
		// Only calm models react; one that is attacking, controlled or in a quick-draw keeps its
		// mode.
		if (aiMode == AIMode.Idle || aiMode == AIMode.Wander)
		{
			// 能伤人的扑上来, 不能的 (镇上的平民, 鹿: 攻击力 0) 逃离主角
			aiMode = m_dPlayerBaseData.m_dAIdata.canAttack && m_dPlayerBaseData.m_dAIdata.attack > 0 ? AIMode.Attack : AIMode.Wander;
			// Flee point 10 units directly away from the main player.
			m_vWanderDest = m_dPlayer.GetPosition() + (m_dPlayer.GetPosition() - GameCtrl.GetInstance().m_pCtrlPlayer.GetPosition()).normalized * 10f;
		}
		if (property.m_dCurrentBlood <= 0)
			Die();
	}

	// 死亡: 从敌人列表中移除, 通知任务, 掉落物品, 稍后回收
	public virtual void Die()
	{
		// Set first, so HandleMessage rejects anything sent during the rest of the teardown.
		aiMode = AIMode.Dead;
		foreach (Collider box in m_dPlayer.GetComponentsInChildren<Collider>())
			box.enabled = false; // 头部/身体碰撞盒和伤害碰撞体都不再挡子弹
		m_dPlayer.animationCtrl.Play("die", 1, 0.2f, false);
		UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.DestroyHint(MiniMapHintsType.EnemyPos, m_dPlayer.Root);
		GameCtrl gameCtrl = GameCtrl.GetInstance();
		gameCtrl.m_pEnemyFactory.DeletePlayerBase(this);
		MissionCtrl.GetInstance().KilledAI(m_dPlayer);
		// Only enemies the mission entity tracks are removed from it and reported with
		// Mission_KilledOneEnemy.
		if (gameCtrl.m_MissionEntity.ContainEnemy(this))
		{
			gameCtrl.m_MissionEntity.DeleteEnemy(this);
			MessageDispatcher.Instance.DispatchMsg(-1, gameCtrl.m_MissionEntity.ID(), FSMMessageType.Mission_KilledOneEnemy);
		}
		DropItems();
		gameCtrl.m_pEnemyFactory.ClearLater(m_dPlayer, 3f);
	}

	void DropItems()
	{
		AIData ai = m_dPlayerBaseData.m_dAIdata;
		int goodsID = -1, goodsNum = 0;
		// 任务敌人用自己的掉落, 野生动物用表里的
		int dropID = ai.hasDropItem ? ai.dropItemID : m_dPlayer.m_dAIConfigData != null ? m_dPlayer.m_dAIConfigData.dropItemID : -1;
		MissionBaseOriData missionData = null;
		// 找东西阶段生成的那只 (任务目标) 身上带着要找的东西
		if (GameCtrl.GetInstance().m_MissionEntity.GetTargetPlayer() == m_dPlayer && MissionCtrl.GetInstance().GetCurMissionType(ref missionData) == MissionType.FindGoods)
		{
			// The goods row is chosen by the mission ID at GameDataSave.MissionTypeCurrentIndex.
			goodsID = MissionFindGoodsLoader.GetMissionFindGoodsOriData(missionData.mission_IDs[GameDataSave.MissionTypeCurrentIndex]).goods_ID;
			goodsNum = 1;
		}
		else if (!MissionCtrl.GetInstance().GetDropGoods(dropID, ref goodsID, ref goodsNum))
			return;
		// A bare GameObject at the body's position holding the goods ID and count, tagged DropItem
		// and registered with MissionCtrl.
		GameObject drop = new GameObject("DropItem");
		drop.transform.position = m_dPlayer.GetPosition();
		DropItemCtrl dropCtrl = drop.AddComponent<DropItemCtrl>();
		dropCtrl.GoodIDs = goodsID;
		dropCtrl.GoodNum = goodsNum;
		ColliderParam param = drop.AddComponent<ColliderParam>();
		param.collideType = ColliderType.DropItem;
		MissionCtrl.GetInstance().AddDropItems(drop);
	}

	public virtual void RecoverPreviousState()
	{
		// Sets Idle from any mode, Dead included.
		aiMode = AIMode.Idle;
	}
}
