/*
 * Runs the gameplay scene around the player's cowboy and horse. Awake publishes the singleton.
 * Start reads layer and navigation masks, places the player, camera and missions, then starts
 * GeneratePlayerAndHorse, which loads the character, weapons, knife and horse in parallel and
 * waits for each before wiring it in. Each unpaused frame, Update drives input, the game entity,
 * missions, the controlled player, the horse and enemies in a fixed order. Public methods handle
 * weapon, horse and clothes changes, hit and death flags, saving, scene exit, and the mini-games
 * (shooting practice, quick draw, horse ride, darts, twenty-one), mostly by sending FSM messages
 * to gameCtrlEntity. A static stack of previous time scales lets slow-motion changes be undone in
 * order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AnimationOrTween;
 
//游戏战斗逻辑总控制类，负责与玩家输入输出相关的逻辑交互
public class GameCtrl : MonoBehaviour
{	
	//	负责两个人物的控制
    public GameCtrlEntity 	gameCtrlEntity;
	// 负责管理控制人物
	public MyCtrlPlayer     m_pCtrlPlayer;
 	// 玩家人物
 	public Player     		myPlayer;
    // 玩家坐骑 
    public Player     		myHorse;
	// 场景摄像机
	public  CameraCtrl	cameraCtrl;
	
	 // 保存GameCtrl对象
    private static GameCtrl instance;
	
	public GameCtrlData m_GameCtrlData; // 一些数据保存结构
	 
	[HideInInspector]
	public EnermyGC m_pEnermyGC = null;
	
	[HideInInspector]
	public EnemyFactory m_pEnemyFactory = null; //用于创建敌人
	
	[HideInInspector]
	public MissionCtrl m_MissionCtrl = null; // 使用带参构造实例化 通过工厂类来实例化具体不同类型的任务
	[HideInInspector]
	public MissionEntity m_MissionEntity = null;
	
	[HideInInspector]
	public CharacterGenerate m_pCharacterGenerate = null; 
	
    // 主角控制掩码
    public static int PlayerLayer = 0; 
	/// <summary>
	/// Like the other layer and mask statics below, this stays zero until InitGameCtrl runs in
	/// Start, so any code reading it earlier sees an empty mask.
	/// </summary>
	public static LayerMask PlayerLayerMask = 0; //正常
	public static LayerMask NonPlayerLayerMask = 0; //除了主角外所有的东西
	 
	public static int EnemyLayer = 0;  
	public static LayerMask EnemyLayerMask = 0;  
 	public static LayerMask EnemyGunMask = 0;  //开枪使用mask
	
	public static int MyHorseLayer = 0; 
	public static LayerMask MyHorseLayerMask = 0; 
	
	/// <summary>
	/// Used for the player's gun raycasts: every layer except the player's own and the
	/// MissionPlayer layer, as built in InitGameCtrl.
	/// </summary>
	public static LayerMask GunHitLayer = 0; 
	
	public static int DefaultLayer = 0;
	public static int AnimalLayer = 0; 
	public static  int ShootTargetLayer = 0;
	
	public static int missionPlayerLayer = 0; 
	
	public static int CollectBoxLayer = 0; //Collectable
	public static int NPCLayer = 0;
	/// <summary>
	/// Keys 0, 1 and 2 give black, gray and white.
	/// </summary>
	public static Dictionary<int, Color> hairColorDefault = new Dictionary<int, Color>{{0, Color.black}, {1, Color.gray}, {2, Color.white}}; //NPC发色
	public static Color bodyColorDefault = Color.white;
	
	// 寻路
	public  static int NavMeshAllMask = 0; // 都能走的路
	public  static int NavMeshDefaultMask = 0; // 普通路
	public  static int NavMeshJumpMask = 0; //能跳的路
	
	//先慢后快
	private static List<float> listTimeScale = new List<float>();

	/// <summary>
	/// Written through SetIsOnHorse, which also toggles the horse sprint button, so set it through
	/// that method rather than directly.
	/// </summary>
	private bool    isOnHorse = false; // 玩家是否骑着马
	private bool    canHitPlayer = true; // 可被击中
	private bool    isShooting = false; ////是否开枪
	
	private bool isPlayerDead = false; //玩家人物角色是否死亡
	private bool isHoldingGun = false; //角色是否持枪状态
	
	private bool isExitingGame = false; 
	private GameScenes gameScene;
	private SceneState sceneState;
	
	private bool missionCanDrawPath = true; // 此时能不能画路径
	
	
	//Shoot Practice
	private bool  isRoundTimeOver = false;
	
	//Quick Draw
	private Player qdEnemyPlayer = null;

	/// <summary>
	/// Returns null before Awake has run and again after OnDestroy clears it.
	/// </summary>
	public static GameCtrl GetInstance() 
	{
      return instance;
    }
	
	/// <summary>
	/// The singleton is published in Awake so other components can reach it from their own Start,
	/// before this object's Start has finished setup.
	/// </summary>
	void Awake() 
	{
		instance = this;
		
		gameCtrlEntity = new GameCtrlEntity(this);
		
		m_MissionEntity = new MissionEntity(m_MissionCtrl);
    }
	
	//=========init gamectrl===========//
	void InitGameCtrl()
	{
		//Mask
		PlayerLayer = LayerMask.NameToLayer("Player");
        // A layer index becomes a single-bit mask here. For example, layer 8 gives 1 << 8 = 256,
        // and the inverse on the next line selects every other layer.
        PlayerLayerMask = 1 << PlayerLayer;  
		NonPlayerLayerMask = ~PlayerLayerMask; //so they are NOT Player Layer
		
		EnemyLayer = LayerMask.NameToLayer("Enemy");
		EnemyLayerMask = 1 << EnemyLayer;
		
		MyHorseLayer = LayerMask.NameToLayer("MyHorse");
		MyHorseLayerMask = 1 << MyHorseLayer;
		
		AnimalLayer = LayerMask.NameToLayer("Animal");
	
		DefaultLayer = LayerMask.NameToLayer("Default");
		NPCLayer = LayerMask.NameToLayer("NPC");
		
		//处理射线层掩码
		GunHitLayer = NonPlayerLayerMask;
		missionPlayerLayer = LayerMask.NameToLayer("MissionPlayer"); // 传送点
		// Clears the MissionPlayer bit so gun rays pass through those points. The & 31 keeps the
		// shift count inside 0..31.
		GunHitLayer = GunHitLayer & ~(1 << (missionPlayerLayer & 31));
		
		EnemyGunMask = ~EnemyLayerMask;  //电脑控制人物开枪有关
		EnemyGunMask = EnemyGunMask & ~(1 << (missionPlayerLayer & 31));
		
		// Navigation layer bits are combined the same way, so NavMeshAllMask lets sampling accept
		// both ordinary and jump areas.
		NavMeshDefaultMask = 1 << NavMesh.GetNavMeshLayerFromName("Default");
		NavMeshJumpMask = 1 << NavMesh.GetNavMeshLayerFromName("Jump");
		NavMeshAllMask = NavMeshDefaultMask | NavMeshJumpMask;
		
		//射击目标层
		ShootTargetLayer = LayerMask.NameToLayer("ShootTarget"); // 靶子层
		
		CollectBoxLayer = LayerMask.NameToLayer("Collectable");
		
		m_GameCtrlData = new GameCtrlData();
	}
	//=========init gamectrl===========//
	void Start()
	{
    	if (!GameDataSave.HasPlayedTutorial)
        {
        	AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.guide_3_enter_scene, 1);
		}
		
		// The singletons must be fetched before InitGameCtrl and the loading coroutine, which use
		// them.
		m_pCharacterGenerate = CharacterGenerate.GetInstance();
		m_MissionCtrl = MissionCtrl.GetInstance();
		
		m_pEnermyGC = EnermyGC.Instance;
		m_pEnemyFactory = EnemyFactory.Instance;
		
		//初始化GameCtrl
		InitGameCtrl();
		
		// 相机旋转
		UI_Manage.GetInstance().uiCommon.uiForCameraRotate.SetDragDelegegate(CameraDragArea.Fullscreen, 
			cameraCtrl.cameraTBOrbit.GetComponent<CameraTBOrbit>().OnDrag);
		UI_Manage.GetInstance().uiCommon.uiForCameraRotate.SetPressDelegegate(CameraDragArea.Fullscreen, 
			cameraCtrl.cameraTBOrbit.GetComponent<CameraTBOrbit>().OnPress);
		
		// 初始化小地图
	    if (MiniMapPosCtrl.GetInstance() != null)
	        MiniMapPosCtrl.GetInstance().InitMiniMap();
	
		// 初始化主角位置和朝向
		Vector3 playerPos = new Vector3(0, 0, 0);
	    Quaternion playerRot = Quaternion.identity;
	    // Fills in the saved or entry position and rotation. If the position is not on the
	    // navigation mesh, the model's placement marker is used instead.
	    SceneInOutPosCtrl.GetInstance().GetSceneInOutPlayerPos(ref playerPos, ref playerRot);
	    
		// Relies on NavMeshAllMask, which is only non-zero because InitGameCtrl ran a few lines
		// above. The player and horse always start on the same spot.
		if(MathfVec.SampleNavMesh(ref playerPos, NavMeshAllMask) == true)
	    {
	        myPlayer.gameObject.transform.position = playerPos;
	        myPlayer.gameObject.transform.rotation = playerRot;
	        myHorse.gameObject.transform.position = playerPos;
	        myHorse.gameObject.transform.rotation = playerRot;
	    }
	    else
	    {
	    	// 初始化的位置在障碍物上，改为摆放位置	    
	        playerPos = ModelInitPos.GetInstance().transform.position;
	        // Fallback path: the result of this second sample is not checked, so the marker is
	        // assumed to lie on or near walkable ground.
	        playerRot = ModelInitPos.GetInstance().transform.rotation;
	        MathfVec.SampleNavMesh(ref playerPos, NavMeshAllMask);
	        myPlayer.gameObject.transform.position = playerPos;
	        myPlayer.gameObject.transform.rotation = playerRot;
	        myHorse.gameObject.transform.position = playerPos;
	        myHorse.gameObject.transform.rotation = playerRot;
	    }				

		// 初始化玩家控制
	    m_pCtrlPlayer = new MyCtrlPlayer(myPlayer, myHorse, MyCtrlPlayerStates.InitialState.Instance);
		
		// Model types are stamped on both bodies before their meshes exist, because the meshes
		// only load in the coroutine.
		myPlayer.m_player.m_dPlayerBaseData.m_dProperty.modelType = ModelBonesType.Cowboy;
	    myHorse.m_player.m_dPlayerBaseData.m_dProperty.modelType = ModelBonesType.Horse;
        
		// 初始化场景相机位置和朝向
		SceneInOutPosCtrl.GetInstance().InitSceneInOutPos();
	    // The camera is started on the player transform even though the character model has not
	    // loaded yet.
	    Vector3 cameraPos = Vector3.zero;
	    Quaternion cameraQt = Quaternion.identity;
	    SceneInOutPosCtrl.GetInstance().GetSceneInOutCameraPos(ref cameraPos, ref cameraQt);	
        cameraCtrl.SetRotation(cameraQt);
        cameraCtrl.Init(myPlayer.transform, cameraPos);
		
		// 初始化任务信息
		m_MissionCtrl.InitMissionData();
		// Before the tutorial is done, only the tutorial enemy is spawned and mini-games stay
		// uninitialised. After it, only mini-games are set up.
		m_MissionCtrl.InitMissionNpc();
		// 初始化小游戏信息
		if (GameDataSave.HasPlayedTutorial)
        {
	    	if (MiniGameCtrl.GetInstance() != null)
	        	MiniGameCtrl.GetInstance().InitMiniGame();
		}
		else
		{
			m_MissionCtrl.GenerateTutorialEnemy();
		}
		
		//此时添加人物(牛仔)及坐骑(其它人物资源异步加载)
		StartCoroutine(GeneratePlayerAndHorse());
   	}
	
	/// <summary>
	/// Gameplay is stepped manually from here rather than through each object's own Update, so this
	/// order decides which system sees input and state changes first.
	/// </summary>
	void Update() 
	{	
		// 时间缩放为0的话游戏暂停
		if (Time.timeScale < 0.001f)
			return;
		
		// LogicTime is a running total of scaled frame time and only advances on unpaused frames,
		// because of the early return above.
		GameCtrlData.updateTime = Time.deltaTime;
		GameCtrlData.LogicTime += GameCtrlData.updateTime;
		
		InputPool.MyUpdate(this);
		
		gameCtrlEntity.MyUpdate();
		
		m_MissionEntity.MyUpdate();
		
		m_pCtrlPlayer.MyUpdate();
		m_pCtrlPlayer.ctrlPlayer.MyUpdate();
		m_pCtrlPlayer.myHorse.MyUpdate();
		
		m_pEnemyFactory.MyUpdate();
	}
	//先慢后快
	public static void RecoverTimeScale()
	{
		// The time-scale values form a stack. SetTimeScale pushes the current scale before
		// changing it, and this pops it back. For example, 1.0 then SetTimeScale(0.2) stores
		// [1.0], and a recover restores 1.0. When the stack is empty, SetTimeScale(1.0f) runs,
		// which itself pushes the current scale.
		if(listTimeScale.Count > 0)
		{
			Time.timeScale = listTimeScale[listTimeScale.Count - 1];
			listTimeScale.RemoveAt(listTimeScale.Count - 1);
		}
		else
		{
			SetTimeScale(1.0f);
		}
	}
	
	/// <summary>
	/// Each call grows the stack by one, so every call should be matched by a RecoverTimeScale if
	/// the earlier scale is to come back.
	/// </summary>
	public static void SetTimeScale(float time)
	{
		listTimeScale.Add(Time.timeScale);
		Time.timeScale = time;
	}
	
	//=========skin===========//
	IEnumerator GeneratePlayerAndHorse()
	{		
		//create player ====================================== 
        // 牛仔相关数据
	    MyPlayerRealtimeData playerData = MyPlayerLoader.GetMyPlayerRealtimeData();
		// All asset requests are started first and then awaited one by one below, so the loads
		// overlap instead of running in sequence.
		String playerConfig = CharacterGenerate.GetCowBoyConfig(playerData.head_ID, playerData.body_ID, playerData.pant_ID);
		 
		StartCoroutine(m_pCharacterGenerate.GenerateCommonCharacter(playerConfig));
		 
		// 枪			
		GunOriData gunData = GunLoader.GetGunOriData(playerData.gun_kind_ID);
		String GunConfig = MyString.GunName[gunData.gun_src_index];
		StartCoroutine(m_pCharacterGenerate.GenerateGuns(GunConfig));
			
		// 备用枪（手枪或长枪）
		int spareGunID = -1;	
		// A spare gun is only loaded when it differs from the main gun. If both a pistol and a
		// long gun qualify, the long gun's values overwrite the pistol's, so only the long gun is
		// awaited and mounted.
		String SpareGunConfig = string.Empty;	
		if (playerData.pistol_ID >= 0 && playerData.gun_kind_ID != playerData.pistol_ID)
		{
			spareGunID = playerData.pistol_ID;
			GunOriData pistolData = GunLoader.GetGunOriData(playerData.pistol_ID);				
			SpareGunConfig = MyString.GunName[pistolData.gun_src_index];	
			StartCoroutine(m_pCharacterGenerate.GenerateGuns(SpareGunConfig));
		}
		
		if (playerData.long_gun_ID >= 0 && playerData.gun_kind_ID != playerData.long_gun_ID)
		{
			spareGunID = playerData.long_gun_ID;
			GunOriData longGunData = GunLoader.GetGunOriData(playerData.long_gun_ID);				
			SpareGunConfig = MyString.GunName[longGunData.gun_src_index];	
			StartCoroutine(m_pCharacterGenerate.GenerateGuns(SpareGunConfig));
		}
		
		// 马
		String HorseConfig = string.Empty;
		// On phones classed as very bad, no horse model is requested, and the horse object is
		// switched off further down.
		if (!GameSystemSetting.IsVeryBadPhone())
		{
			HorseOriData horseData = HorseLoader.GetHorseOriDataID(playerData.horse_ID);
			HorseConfig = CharacterGenerate.GetHorseConfig(horseData.src_index);
			
			StartCoroutine(m_pCharacterGenerate.GenerateHorse());
		}
		 
		// 刀
		String KnifeConfig = string.Empty; 
		if (playerData.knife_ID >= 0)
		{
			KnifeOriData knifeData = KnifeLoader.GetKnifeOriData(playerData.knife_ID);
			KnifeConfig = MyString.KnifeName[knifeData.knife_src_index];
			StartCoroutine(m_pCharacterGenerate.GenerateKnifes(KnifeConfig));
		}
		 
		//添加人物========================
		//牛仔
		while (!m_pCharacterGenerate.CommonCharacterReady(playerConfig))
		{
        	yield return new WaitForSeconds(0.1f);
    	}
		
		// Polling every 0.1 s ends only when the generator reports the configuration ready. There
		// is no timeout.
		GameObject character = m_pCharacterGenerate.GetCommonCharacter(playerConfig, AnimalType.Cowboy);
		 
		// 修改动画播放模式
		character.animation.cullingType = AnimationCullingType.AlwaysAnimate;

		// 初始化人物
		InitPlayer(character);			
		// Must follow InitPlayer and needs m_pCtrlPlayer from Start, because it writes into both
		// the player's movement data and the controller's bonus data.
		UpdatePlayerProperty();		
		
		//枪
		while (!m_pCharacterGenerate.GunReady(GunConfig))
		{
        	yield return new WaitForSeconds(0.1f);
    	}
		
		// Only the spare gun's readiness is polled in this block; the main gun was awaited just
		// above.
		if (spareGunID >= 0)
		{
			while (!m_pCharacterGenerate.GunReady(SpareGunConfig))
			{
	        	yield return new WaitForSeconds(0.1f);
	    	}
		}
				
		if (spareGunID >= 0)
		{				
			InitGuns(spareGunID);
		}
		
		// The main gun is initialised last, so its SetCurrentGunType call is the one that stays in
		// effect.
		InitGuns(playerData.gun_kind_ID);
		
		if (playerData.knife_ID >= 0)
		{
			while (!m_pCharacterGenerate.KnifeReady(KnifeConfig))
			{
	        	yield return new WaitForSeconds(0.1f);
	    	}
			
			InitKnifes(KnifeConfig, playerData.knife_ID);
		}
		
		// 马
		if (!GameSystemSetting.IsVeryBadPhone())
		{
			while (!m_pCharacterGenerate.HorseReady())
			{
	        	yield return new WaitForSeconds(0.1f);
	    	}
		 
			GameObject horse = m_pCharacterGenerate.GetHorseGO(HorseConfig);
			InitHorse(horse);
			SetHorseParam(playerData.horse_ID);

		}
		else
		{
			// No horse model is attached in this branch, so the whole horse object is disabled
			// instead.
			myHorse.gameObject.SetActiveRecursively(false);
		}
		
		// 人物在骑马
		if (GameDataSave.PlayerIsOnHorse && m_pCtrlPlayer.CanRideHorse())
		{
		    // The saved riding state is restored unless the current mission is FindHorse and its
		    // target scene is the one now loaded.
		    bool canRideHorse = true;
	        MissionBaseOriData missionData = null;       
	        MissionType missionType = MissionCtrl.GetInstance().GetCurMissionType(ref missionData);
	        switch(missionType)
	        {
	        case MissionType.FindHorse:
	            MissionFindGoodsOriData findAnimalOriData = MissionFindGoodsLoader.GetMissionFindGoodsOriData(missionData.mission_IDs[GameDataSave.MissionTypeCurrentIndex]);
	            if (findAnimalOriData.gameScene == GameSceneCtrl.GetCurrentScene())
	                canRideHorse = false;
	            break;
	        }
	        
			if (canRideHorse)
				SetPlayerOnHorse();
		}
		
		//设置摄像机
		cameraCtrl.SetTarget(CameraTBOrbitPos.RunWithoutHorse, 1);
		
		// 等待loading
		UI_Manage.GetInstance().uiCommon.uiLoading.SetCurrentProgress(LoadingVecolity.quick, 1);
        // Waits for the loading bar to finish before hiding it, so the scene is revealed only
        // after every earlier await above has completed.
        while(UI_Manage.GetInstance().uiCommon.uiLoading.GetLoadingFinished() == false)
        {
        	yield return new WaitForSeconds(0.1f);
        }
		
		UI_Manage.GetInstance().uiCommon.Hide(UICommonType.Loading);
		
		// The VIP window appears at most once per native day, only after the tutorial and not on
		// very bad phones.
		if (GameDataSave.LastShowVipDayTime != MathfVec.GetNativeDayTime() 
			&& !GameSystemSetting.IsVeryBadPhone() && GameDataSave.HasPlayedTutorial)
		{
		    UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_VipWindow_Show);
        }
		
		AudioController.GetInstance().ClearMusic(AudioName.music_main);
		AudioController.GetInstance().PlaySound(AudioName.env, 1);

		// Each move collider is switched off and on again after the models have been parented
		// under these objects.
		myPlayer.DisableMoveCollider();
        myPlayer.EnableMoveCollider();
        myHorse.DisableMoveCollider();
        myHorse.EnableMoveCollider();
		
		// A saved health of zero or below is raised to 1, so the player does not start the scene
		// dead.
		if (MyPlayerLoader.GetMyPlayerRealtimeData().current_blood <= 0)
		{
			MyPlayerLoader.GetMyPlayerRealtimeData().current_blood = 1;
		}

		// The control, ride and game-start messages go out only after every model is mounted, so
		// their state machines start with complete bodies.
		MessageDispatcher.Instance.DispatchMsg(-1, m_pCtrlPlayer.ctrlPlayer.m_player.ID(), FSMMessageType.BeControlled);
		MessageDispatcher.Instance.DispatchMsg(-1, myHorse.m_player.ID(), FSMMessageType.BeingRide);
		
		MessageDispatcher.Instance.DispatchMsg(-1, gameCtrlEntity.ID(), FSMMessageType.GameStart);
		
		if (GameSystemSetting.IsVeryBadPhone() && !GameDataSave.HasShowWarningBadPhone)
		{
			GameDataSave.HasShowWarningBadPhone = true;
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Warnning_Show);
		}
		
		// Missions are told the scene is loaded as the very last step, after game start has been
		// dispatched.
		m_MissionCtrl.GameSceneAfterLoad();
	}
	
	/// <summary>
	/// Attaches the loaded cowboy model under myPlayer and prepares bones, animation, layers,
	/// materials, shadow, hit regions and the link between rider and horse.
	/// </summary>
	void InitPlayer(GameObject character)
	{
		myPlayer.navMeshAgent.enabled = true;
		
		// 显示主角
		character.transform.parent = myPlayer.transform;
		// The model sits exactly on the controller's origin and facing, so the controller's
		// transform drives the visible body.
		character.transform.localPosition = new Vector3(0, 0, 0);
		character.transform.localRotation = Quaternion.identity;
		
		// 查找脊椎等
		myPlayer.SetPlayerBones(character.transform, ModelBonesType.Cowboy);
	    myPlayer.FindSkinMeshRenders();  
		
		// 设置头部动作等参数
		myPlayer.SetHeadLookParam();
	    myPlayer.DisableLook(LookType.head_and_gun_look, 0.5f);
	    myPlayer.InitGunLookParam();
	    
	    // 动画
	    myPlayer.animationCtrl.InitAnmation(myPlayer, character, ModelBonesType.Cowboy, AnimalType.Cowboy);
	    myPlayer.animationCtrl.PlayAnimation(1, AnimationType.Idle_01, true);
	    
	    // 层
	    Transform[] pAllChildren = character.GetComponentsInChildren<Transform>();
        // Every child is moved to the player layer, which GunHitLayer excludes, so the player's
        // own gun rays do not hit their own body.
        foreach(Transform child in pAllChildren)
        {
        	child.gameObject.layer = PlayerLayer;
        }
        
        // 材质
        SkinnedMeshRenderer[] pAllMesh = character.GetComponentsInChildren<SkinnedMeshRenderer>();                
        // Shader choice follows the light-probe setting. updateWhenOffscreen keeps the skinned
        // bounds updated even when the mesh is off screen.
        foreach(SkinnedMeshRenderer child in pAllMesh)
        {
			// 串光源设置影响体
        	if (GameSystemSetting.ShouldPlayerUseLightProbe())
        	{
	            child.useLightProbes = true;
	            child.sharedMaterial.shader = Shader.Find("Mobile/Diffuse");
			}
			else
			{
				child.sharedMaterial.shader = Shader.Find("Unlit/Texture");
			}
            child.updateWhenOffscreen = true;
        }
        
        // 阴影
        if(GameSystemSetting.ShouldShowRealtimeShadow() == false && myPlayer.Shadow == null)
        {
            // A blob shadow prefab is created only when realtime shadows are off and none exists
            // yet, which keeps repeated calls from stacking shadows.
            UnityEngine.Object ShadowObject = Resources.Load("Prefabs/Shadow");
            myPlayer.Shadow = Instantiate(ShadowObject) as GameObject;
            myPlayer.Shadow.SetActiveRecursively(false);
            myPlayer.Shadow.transform.parent = myPlayer.gameObject.transform;
            myPlayer.Shadow.transform.localPosition = MissionCtrl.ShadowOffset;
        }
        myPlayer.SetShadowEnable(true); 
        
		// Collider regions are set after SetPlayerBones, since they are built on the bones it
		// found.
		GameRegion.SetColliderRegion(ModelBonesType.Cowboy, myPlayer);
		
		//角色接收刀碰撞
		ColliderReceive script = myPlayer.UpperArm.gameObject.AddComponent<ColliderReceive>();
		// Gives the collider receiver on the upper arm a reference back to this player, for knife
		// collisions.
		script.player = myPlayer;
		
		// 小地图
		if (MiniMapPosCtrl.GetInstance() != null)
			MiniMapCtrl.Instance.SetPlayerInfo(myPlayer.Root, cameraCtrl.transform);
			
		// Rider and horse point at each other; both links are set together here.
		myPlayer.m_player.SetMyHorseOrRider(myHorse);
		myHorse.m_player.SetMyHorseOrRider(myPlayer);
	}
	
	/// <summary>
	/// Recomputes stat bonuses from scratch and applies them. Called at load and again after each
	/// clothes change.
	/// </summary>
	public void UpdatePlayerProperty()
	{
		// Bonuses are cleared first so that repeated calls rebuild the totals instead of adding to
		// them.
		m_pCtrlPlayer.m_dMyCtrlPlayerData.m_dPropertyAdd.ClearAllData();
		
		// 衣服提供的加成
		ClothesLoader.AddClothesProperty(m_pCtrlPlayer.m_dMyCtrlPlayerData.m_dPropertyAdd);
		// vip提供的加成
		VipDailyBonusLoader.SetVipPropertyAdd(VipDailyBonusLoader.GetVipLevel(), m_pCtrlPlayer.m_dMyCtrlPlayerData.m_dPropertyAdd);
		
		// 人物初始属性 + 加成
		MyPlayerOriData oriPlayerData = MyPlayerLoader.GetMyPlayerOriData();		
		MyPlayerRealtimeData playerData = MyPlayerLoader.GetMyPlayerRealtimeData();
		
		// Max health is rewritten only when base plus bonus has changed. For example, base 100
		// plus 20 bonus gives 120, and a current value of 130 would be clamped down to 120.
		if (playerData.max_blood != m_pCtrlPlayer.m_dMyCtrlPlayerData.m_dPropertyAdd.HpIncrease + oriPlayerData.blood)
		{
			float pen = (float)playerData.current_blood / (float)playerData.max_blood;
			playerData.max_blood = oriPlayerData.blood + m_pCtrlPlayer.m_dMyCtrlPlayerData.m_dPropertyAdd.HpIncrease;
			if (playerData.current_blood > playerData.max_blood)
				playerData.current_blood = playerData.max_blood;
			
			UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateBlood();
		}
		 			
	  	myPlayer.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.CanSprint = false;
	  	myPlayer.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxSprintSpeed = oriPlayerData.run_speed;
	  	// Bonuses scale run and walk speed. With run_speed 5 and MoveSpeedUp 0.2, MaxRunSpeed is 5
	  	// × 1.2 = 6. Sprint stays off, and sprint speed keeps the base run speed.
	  	myPlayer.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxRunSpeed = oriPlayerData.run_speed 
			* (1 + m_pCtrlPlayer.m_dMyCtrlPlayerData.m_dPropertyAdd.MoveSpeedUp);
	  	myPlayer.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxWalkSpeed = oriPlayerData.walk_speed 
			* (1 + m_pCtrlPlayer.m_dMyCtrlPlayerData.m_dPropertyAdd.MoveSpeedUp);
	  	myPlayer.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.NormalAcc = oriPlayerData.acc;
	  	myPlayer.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.Dec = oriPlayerData.dec;
		myPlayer.m_dPlayerData.steering.m_dSteerData.SetMaxSpeed(myPlayer.m_dPlayerData.m_dMoveParam.m_dMaxSpeed);

	}
	
	/// <summary>
	/// Takes an already generated gun model for gunID and places it in the slot that fits its type.
	/// Callers must have awaited GunReady for its configuration first.
	/// </summary>
	void InitGuns(int gunID)
	{
		GunOriData gunData = GunLoader.GetGunOriData(gunID);
		String config = MyString.GunName[gunData.gun_src_index];
		GameObject gun = m_pCharacterGenerate.GetGunGO(config);
		
		// 层
		gun.layer = PlayerLayer;
		
		// 影响体
		if (GameSystemSetting.ShouldPlayerUseLightProbe())
        {
			gun.renderer.useLightProbes = true;
			gun.renderer.sharedMaterial.shader = Shader.Find("Mobile/Diffuse");
		}
		else
		{
			gun.renderer.sharedMaterial.shader = Shader.Find("Unlit/Texture");
		}
		
		// Gun types other than the three listed, such as Knife, fill no slot, but their type is
		// still set as current below.
		switch ((GunType)gunData.gun_type)
		{
		case GunType.RightGun:
			myPlayer.gunR = gun;
			break;
		// Dual guns reuse one loaded model: the right-hand object is cloned to make the left-hand
		// one.
		case GunType.DoubleGun:
			myPlayer.gunR = gun;
			myPlayer.gunL = Instantiate(gun) as GameObject;
			break;
		case GunType.LongGunShotgun: 
		case GunType.LongGunRilfe:
			myPlayer.gunM = gun;
			break;
		}
		
		// The gun type is set before mounting, so MountGunToFoot acts on the new type.
		myPlayer.SetCurrentGunType((GunType)gunData.gun_type);
		
		myPlayer.MountGunToFoot();
		
		myPlayer.UpdateBullets();
	}
	
	/// <summary>
	/// Mounts the generated knife on the right hand and then hides it, so it stays invisible until
	/// something activates it.
	/// </summary>
	void InitKnifes(String knifeConfig, int knifeID)
	{
		GameObject knife = m_pCharacterGenerate.GetKnifeGO(knifeConfig);
		
		// 影响体
		if (GameSystemSetting.ShouldPlayerUseLightProbe())
        {
	        knife.renderer.useLightProbes = true;
            knife.renderer.sharedMaterial.shader = Shader.Find("Mobile/Diffuse");
		}
		else
		{
			knife.renderer.sharedMaterial.shader = Shader.Find("Unlit/Texture");
		}
		
		// 层
		knife.layer = PlayerLayer;		
		
		myPlayer.knife = knife;
		myPlayer.MountKnifeToRightHand();	
		knife.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Attaches the loaded horse model under myHorse, sets bones, animation, layer and materials,
	/// then leaves the horse object switched off.
	/// </summary>
	void InitHorse(GameObject horse)
	{
		// 显示坐骑
		horse.transform.parent = myHorse.transform;
		// The model is shifted 0.75 units back along the horse's local z axis relative to its
		// controller.
		horse.transform.localPosition = new Vector3(0f, 0f, -0.75f);
		horse.transform.localRotation = Quaternion.identity;
		
		// 查找脊椎等
		myHorse.SetPlayerBones(horse.transform, ModelBonesType.Horse);							
	    myHorse.FindSkinMeshRenders();    
		
		GameRegion.SetColliderRegion(ModelBonesType.Horse, myHorse);
	    
	    // 马动画
	    myHorse.animationCtrl.InitAnmation(myHorse, horse, ModelBonesType.Horse, AnimalType.Horse1);
	    myHorse.animationCtrl.PlayAnimation(1, AnimationType.horseRideIdle01_horse, true);
	    
	    // 层
	    Transform[] pAllHorseChildren = horse.GetComponentsInChildren<Transform>();
        // Horse parts go on the MyHorse layer and not the player layer, so they keep their own
        // layer masks.
        foreach(Transform child in pAllHorseChildren)
        {
        	child.gameObject.layer = MyHorseLayer;
        }
        
        // 材质
        SkinnedMeshRenderer[] pAllHorseMesh = horse.GetComponentsInChildren<SkinnedMeshRenderer>();                
        foreach(SkinnedMeshRenderer child in pAllHorseMesh)
        {
        	// 串光源设置影响体
        	if (GameSystemSetting.ShouldPlayerUseLightProbe())
        	{
	            child.useLightProbes = true;
	            child.sharedMaterial.shader = Shader.Find("Mobile/Diffuse");
			}
			else
			{
				child.sharedMaterial.shader = Shader.Find("Unlit/Texture");
			}
			
            child.updateWhenOffscreen = true;

        }

		// The horse is deactivated at the end of every InitHorse call, including the one made
		// after the horse dies.
		myHorse.gameObject.SetActiveRecursively(false);
	}
	
	public void SetHorseParam(int horseID)
	{	
		// 马的属性版
		myHorse.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.CanSprint = true;
		// Horse stats come from the horse table. Unlike the cowboy, sprinting is enabled and
		// limited by max run time and recovery time.
		HorseOriData horseData = HorseLoader.GetHorseOriDataID(horseID);
		myHorse.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxRunSpeed = horseData.run_speed;
		myHorse.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxWalkSpeed = horseData.walk_speed;
		myHorse.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.NormalAcc = horseData.acc;
		myHorse.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.SprintAcc = horseData.sprintAcc;
        myHorse.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.Dec = horseData.dec;		
		myHorse.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxSprintSpeed = horseData.max_run_speed; 
		myHorse.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxSprintTime = horseData.max_run_time;
		myHorse.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.SprintRecoverTime = horseData.max_run_recover_time;
		myHorse.m_dPlayerData.steering.m_dSteerData.SetMaxSpeed(myHorse.m_dPlayerData.m_dMoveParam.m_dMaxSpeed);
		
		// Both max and current health are set to full, so calling this also heals the horse.
		myHorse.m_player.m_dPlayerBaseData.m_dProperty.m_dMaxBlood = horseData.blood;
        myHorse.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood = horseData.blood;
        
        m_pCtrlPlayer.m_dMyCtrlPlayerData.m_tHorseTimeCtrl.InitHorseParam(m_pCtrlPlayer, horseData); // 除血量外马的参数还包括快疯了的速度．时间等等
	}
	
	/// <summary>
	/// The camera switches to the riding orbit, and the horse is put in the RockCtrl move type.
	/// </summary>
	public void SetPlayerOnHorse()
	{
		Debug.Log("+++ GameCtrl.SetPlayerOnHorse()");
		
		m_pCtrlPlayer.InitPlayerHorseRide(myPlayer.transform);
		cameraCtrl.SetTarget(CameraTBOrbitPos.RunWithHorse, 1);
        
        // 要求坐骑不能自己控制
		myHorse.SetCurrentMoveStates(CommonMoveStates.MoveType.RockCtrl, null);
	}
	
	/// <summary>
	/// Swaps in a fresh horse model while the old one plays its fall animation and is destroyed 3 s
	/// later.
	/// </summary>
	public void MyHorseDie()
	{
        // The old model is unparented first, so InitHorse and later reparenting do not move it,
        // and it stays where it fell.
        GameObject prevHorse = myHorse.Root.gameObject;
        prevHorse.transform.parent = null;
        
        // The new horse is a clone of the dying model, so it needs no fresh load and gets a full
        // reset through InitHorse and SetHorseParam.
        GameObject newHorse = Instantiate(prevHorse) as GameObject;
        
        InitHorse(newHorse);
        SetHorseParam(MyPlayerLoader.GetMyPlayerRealtimeData().horse_ID);
        
        // 播放动画
        prevHorse.animation.CrossFade(AnimationType.horseFallOff_horse.ToString(), 0.3f);
        
        // The destroy is delayed, so the fall animation can play for 3 s.
        StartCoroutine(GCMyhorse(3, prevHorse));
	}
	
	/// <summary>
	/// Disables and destroys the given object after the given number of seconds.
	/// </summary>
	IEnumerator GCMyhorse(float time, GameObject horse)
	{
		yield return new WaitForSeconds(time);
		horse.SetActiveRecursively(false);
    	DestroyImmediate(horse);
	}
	// 生成枪
	IEnumerator GenerateGun(int gunID)
	{
		// Runs through StartCoroutine by name from GenerateWeapon, so a newer gun request can stop
		// one still loading.
		GunOriData gunData = GunLoader.GetGunOriData(gunID);
		String GunConfig = MyString.GunName[gunData.gun_src_index];
		
		// Old guns are removed only after the new model is ready, so the player is never left
		// empty-handed during the load.
		yield return StartCoroutine(m_pCharacterGenerate.GenerateGuns(GunConfig));
		
		// 删除之前枪
		switch ((GunType)gunData.gun_type)
		{
		// A pistol or dual pistol replaces both hand slots. An existing long gun is then remounted
		// with MountGunToFoot.
		case GunType.RightGun:
		case GunType.DoubleGun:
			if (myPlayer.gunR != null)
			{
				Destroy(myPlayer.gunR.gameObject);
				myPlayer.gunR = null;
			}
			if (myPlayer.gunL != null)
			{
				Destroy(myPlayer.gunL.gameObject);
				myPlayer.gunL = null;
			}
			if (myPlayer.gunM != null)
			{
				myPlayer.MountGunToFoot();
			}
			break;
		// A long gun replaces only the middle slot. Existing pistols are remounted with
		// MountGunToFoot.
		case GunType.LongGunShotgun:
		case GunType.LongGunRilfe:
			if (myPlayer.gunM != null)
			{
				Destroy(myPlayer.gunM.gameObject);
				myPlayer.gunM = null;
			}
			if (myPlayer.gunL != null || myPlayer.gunR != null)
			{
				myPlayer.MountGunToFoot();
			}			
			break;
		}

		// 添加枪
		InitGuns(gunID);
		// The new gun ID is saved only after InitGuns succeeds, so saved data matches what is
		// mounted.
		MyPlayerLoader.GetMyPlayerRealtimeData().gun_kind_ID = gunID;
		
		// 通知
		MessageDispatcher.Instance.DispatchMsg(-1, m_pCtrlPlayer.ID(), FSMMessageType.MyCtrl_ChangedWeapon);
		UI_Manage.GetInstance().uiPlayingUICreator.CheckShootAndReloadButton();
	}
	
	// 换刀
	IEnumerator GenerateKnife(int knifeID)
	{
		// The knife counterpart of GenerateGun. It is stopped by name when a newer knife request
		// arrives.
		KnifeOriData knifeData = KnifeLoader.GetKnifeOriData(knifeID);
		String KnifeConfig = MyString.KnifeName[knifeData.knife_src_index];
		
		// Gun mounts are adjusted after the load: pistols go to the feet, and a long gun goes to
		// the middle of the back.
		yield return StartCoroutine(m_pCharacterGenerate.GenerateKnifes(KnifeConfig));

		// 删除之前刀
		if (myPlayer.knife != null)
		{
			Destroy(myPlayer.knife.gameObject);
			myPlayer.knife = null;
		}
		
		//把枪先挂小腿
		if (myPlayer.gunR != null || myPlayer.gunL != null)
		{
			myPlayer.SetGunMount(Player.GunMountPos.DoubleFoots);
		}
		
		// Runs independently of the check above, so a player carrying both kinds gets both mounts.
		if (myPlayer.gunM != null)
		{
			myPlayer.SetGunMount(Player.GunMountPos.MiddleBack);
		}
		
		// 添加刀
		InitKnifes(KnifeConfig, knifeID);
		
		// 通知
		MessageDispatcher.Instance.DispatchMsg(-1, m_pCtrlPlayer.ID(), FSMMessageType.MyCtrl_ChangedWeapon);
		UI_Manage.GetInstance().uiPlayingUICreator.CheckShootAndReloadButton();
	}
	
	//Player
	public Player GetHeadLookTarget(Player me)
	{
		// 头部转动到最近的前方敌人
		Player headLookPlayer = null;				
		// Picks the nearest active enemy in front of me within HeadLookMaxLength, or null if there
		// is none.
		List<PlayerBase> enermyList = m_pEnemyFactory.GetActivePlayer();
						
		// Squared distances avoid square roots. With a limit of 10, the cutoff is 100, so an enemy
		// 6 m ahead (36) beats one 8 m ahead (64).
		float maxLengthSqr = ParamData.HeadLookMaxLength * ParamData.HeadLookMaxLength;
		float minLengthSqr = float.MaxValue;
		foreach(PlayerBase playerBase in enermyList)
		{
			Player otherPlayer = playerBase.m_dPlayer;
			
			// The y component is dropped only for the facing test. The distance check below uses
			// the full 3D offset.
			Vector3 dis = otherPlayer.GetPosition() - me.GetPosition();
			dis.y = 0;
			
			float lengthSqr = (otherPlayer.GetPosition() - me.GetPosition()).sqrMagnitude;
			
			if (lengthSqr > maxLengthSqr)
				continue;
			
			// A positive dot product with the heading means the enemy lies in the half-plane in
			// front. Enemies beside or behind are skipped.
			if (Vector3.Dot(dis.normalized, me.Heading()) > 0 && lengthSqr < minLengthSqr)
			{
				minLengthSqr = lengthSqr;
				headLookPlayer = otherPlayer;
			}
		}
		
		return headLookPlayer;
	}
	
	public List<PlayerBase> GetEnermyActiveList()
	{
		return m_pEnemyFactory.GetActivePlayer();
	}
	
	/// <summary>
	/// Records whether a gun or knife is now in use, then restarts the matching loader by name.
	/// Restarting by name cancels a load still in progress for the same kind.
	/// </summary>
	public void GenerateWeapon(int kindID, bool isGun)
	{
		MyPlayerRealtimeData playerData = MyPlayerLoader.GetMyPlayerRealtimeData();
		if (isGun)
		{
			playerData.isUsingGun = true;
			// A stop by name only affects coroutines started by name, which is why the start on
			// the next line also uses the string form.
			StopCoroutine("GenerateGun");
			StartCoroutine("GenerateGun", kindID);
		}
		else
		{
			playerData.isUsingGun = false;
			StopCoroutine("GenerateKnife");
			StartCoroutine("GenerateKnife", kindID);
		}
	}	
	
	// kindID GunID in ChangeGunUI && ChangeKnifeUI
	public void ChangedWeapon(int kindID, bool isGun)
	{
		// Switching to a gun always hides the knife first. Nothing changes when the same gun is
		// already in use.
		MyPlayerRealtimeData playerData = MyPlayerLoader.GetMyPlayerRealtimeData();
		if (isGun)
		{
			if (myPlayer.knife != null)
				myPlayer.knife.SetActiveRecursively(false);
			
			if (playerData.isUsingGun && playerData.gun_kind_ID == kindID)
			{
				return;
			}
		}
		else
		{
			// Choosing the knife while the knife is already in use does nothing.
			if (!playerData.isUsingGun)
			{
				return;
			}
		}

		// 切换武器
		if (isGun)
		{
			GunOriData gunData = GunLoader.GetGunOriData(kindID);
			// If the needed slot is empty, the weapon must be loaded first. GenerateWeapon does
			// that and sends its own notification, so this method returns early.
			switch ((GunType)gunData.gun_type)
			{
			case GunType.RightGun:
				if (myPlayer.gunR == null)
				{
					GenerateWeapon(kindID, isGun);
					return;
				}
				break;
			case GunType.DoubleGun:
				// Dual guns need both hand objects present. A missing left clone alone triggers a
				// full reload.
				if (myPlayer.gunR == null || myPlayer.gunL == null)
				{
					GenerateWeapon(kindID, isGun);
					return;
				}
				break;
			case GunType.LongGunShotgun: 
			case GunType.LongGunRilfe:
				if (myPlayer.gunM == null)
				{
					GenerateWeapon(kindID, isGun);
					return;
				}
				break;
			}
			
			// When the model already exists, the switch is instant: remount, set the type, save
			// the choice and refresh the bullet count.
			myPlayer.MountGunToFoot();

			myPlayer.SetCurrentGunType((GunType)gunData.gun_type);
			playerData.isUsingGun = true;
			playerData.gun_kind_ID = kindID;
			
			myPlayer.UpdateBullets();
		}
		else
		{
			// With no knife object yet, the knife is loaded asynchronously and this call ends.
			if (myPlayer.knife == null)
			{
				GenerateWeapon(kindID, isGun);
				return;
			}
			
			// 卸载枪
			myPlayer.SetGunMount(Player.GunMountPos.DoubleFoots);
			myPlayer.SetGunMount(Player.GunMountPos.MiddleBack);
			
			myPlayer.SetCurrentGunType(GunType.Knife);
			
			myPlayer.MountKnifeToRightHand();
			playerData.isUsingGun = false;
			// The knife is hidden straight after mounting.
			myPlayer.knife.SetActiveRecursively(false);
		}
		
		MessageDispatcher.Instance.DispatchMsg(-1, m_pCtrlPlayer.ID(), FSMMessageType.MyCtrl_ChangedWeapon);
		UI_Manage.GetInstance().uiPlayingUICreator.CheckShootAndReloadButton();
	}
	
	/// <summary>
	/// The horse ID is saved before the mission check, so during a RideHorseBack mission the choice
	/// is stored but stats and materials stay unchanged.
	/// </summary>
	public void ChangeHorse(int ID)
	{
		MissionBaseOriData missionData = null;		
		MissionType missionType = MissionCtrl.GetInstance().GetCurMissionType(ref missionData);
		MyPlayerLoader.GetMyPlayerRealtimeData().horse_ID = ID;
		switch(missionType)
		{
		case MissionType.RideHorseBack:
			return;
		}
		
		SetHorseParam(ID);
		
		HorseOriData horseData = HorseLoader.GetHorseOriDataID(ID);
		// Only the horse's materials are swapped; no new model is loaded. If no horse model is
		// attached, only the stats change.
		if (myHorse.Root != null)
		{
			m_pCharacterGenerate.ChangeHorseMaterial(myHorse.Root.gameObject, CharacterGenerate.GetHorseConfig(horseData.src_index), null);			
		}
	}
	// 换衣服
	public void ChangeClothes(ClothesType type, int ID)
	{			
		// The mesh swap runs asynchronously, but UpdatePlayerProperty below applies the new
		// clothes bonuses straight away.
		if (myPlayer.Root != null)
		{
			StartCoroutine(ChangePlayerClothes(myPlayer.Root.gameObject, type, ID, PlayerLayer));
		}
		
		UpdatePlayerProperty();
	}
	
	/// <summary>
	/// Loads the clothes configuration for ID onto the player object, then toggles the shadow to
	/// refresh it.
	/// </summary>
	IEnumerator ChangePlayerClothes(GameObject playerObject, ClothesType type, int ID, LayerMask layer)
	{
		String clothesConfig = string.Empty;
		clothesConfig = MyString.CowboyClothesName[ID];
		
		yield return StartCoroutine(m_pCharacterGenerate.GenerateClothes(playerObject, type, clothesConfig, layer, null));
		
		// 刷新阴影
		myPlayer.SetShadowEnable(false);
		// Turning the shadow off and on again after the mesh changes refreshes it for the new
		// body.
		myPlayer.SetShadowEnable(true);
	}
	
	// 购买子弹
	public void BuyedBullets()
	{
		myPlayer.UpdateBullets();
	}
	// 换子弹
	public void ReloadBullets()
	{				
		MessageDispatcher.Instance.DispatchMsg(-1, m_pCtrlPlayer.ID(), FSMMessageType.MyCtrl_ReloadBullets);
	}
	
	public void SetIsOnHorse(bool onHorse)
	{
		isOnHorse = onHorse;
		UI_Manage.GetInstance().uiPlayingUICreator.SetHorseSprintEnable(onHorse);
	}
	
	public bool GetIsOnHorse()
	{
		return isOnHorse;
	}
	
	public void SetIsShooting(bool _isShooting)
	{
		isShooting = _isShooting;
	}
	
	public bool GetIsShooting()
	{
		return isShooting;
	}
	
	public bool GetIsPlayerDead()
	{
		return isPlayerDead;
	}
	
	/// <summary>
	/// Death makes the player unhittable at once. Revival makes the player hittable again only
	/// after 2 s.
	/// </summary>
	public void SetIsPlayerDead(bool isDead)
	{
		isPlayerDead = isDead;
		
		if (isDead)
			SetCanHitPlayer(false);
		else
			StartCoroutine(SetCanHitPlayer(2.0f, true));
	}
	
	/// <summary>
	/// Both flags must allow it, so a dead player cannot be hit even if canHitPlayer is true.
	/// </summary>
	public bool GetCanHitPlayer()
	{
		// 获取真正是否可被击打 
		return canHitPlayer && !isPlayerDead;
	}
	
	/// <summary>
	/// Waits the given seconds, then applies the flag. It is not cancelled if the player dies again
	/// during the wait.
	/// </summary>
	IEnumerator SetCanHitPlayer(float time, bool canHit)
	{
		yield return new WaitForSeconds(time);
		
        SetCanHitPlayer(canHit);
	}
	
	/// <summary>
	/// Separate from isPlayerDead, so temporary invulnerability can be set without marking the
	/// player dead.
	/// </summary>
	public void SetCanHitPlayer(bool canHit)
	{
		// 设置可被击打 和 玩家死掉 这个不同
		canHitPlayer = canHit;
	}
	
	public bool GetIsHoldingGun()
	{
		return isHoldingGun;
	}
	
	public void SetIsHoldingGun(bool isHoldGun)
	{
		isHoldingGun = isHoldGun;
		UI_Manage.GetInstance().uiPlayingUICreator.EnableAimCenterUI(isHoldingGun);
	}
	
	public bool GetMissionCanDrawPath()
	{
		return missionCanDrawPath;
	}
	
	public void SetMissionCanDrawPath(bool canDraw)
	{
		missionCanDrawPath = canDraw;
	}	
	
	/// <summary>
	/// Starts leaving for another scene. It shows the download screen if the scene is missing,
	/// ignores repeat calls while an exit is in progress, and lets the mission system take over the
	/// exit.
	/// </summary>
	public void Quit(GameScenes scene, SceneState state)
	{
        Debug.Log("+++ Quit(GameScenes, SceneState) : Void");
		
		// The download check comes before the re-entry guard, so this path never sets
		// isExitingGame.
		if (GameSceneDownload.NeedDownloadScene(scene))
		{
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Downloading_Show, 
				new UIDownloadPara(scene, state, DownloadingCall.GamePlaying));
			return;
		}
		
		if (isExitingGame)
			return;
		
		isExitingGame = true;
		gameScene = scene;
		sceneState = state;
		
		// 添加任务自己的处理
		if (MissionCtrl.GetInstance().GameSceneExit(scene) == false)
		{
			// A false return means the mission did not take over the exit, so the normal quit runs
			// after a 0.02 s wait.
			StartCoroutine("WaitingToQuit", 0.02f);
		}
        else
        {
        	// The mission took over the exit, so the guard is reset and a later Quit can run.
        	isExitingGame = false;
        }
	}
	
	/// <summary>
	/// Hides the in-game UI and shows loading, waits, saves, restores the time scale and music,
	/// then loads the next scene.
	/// </summary>
	IEnumerator WaitingToQuit(float WaitingTime)
	{
	  	UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_PlayingUI_Hide, null);
		UI_Manage.GetInstance().uiCommon.Show(UICommonType.Loading);
        
        UI_Manage.GetInstance().uiPlayingUIBloods.DestroyAllBlood();	
		UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.DestroyAllHints();
		
		// UI teardown happens before the wait and saving after it.
		yield return new WaitForSeconds(WaitingTime);
        SavePlayerPos();
		
		// 如果SavePlayerPos中调用了GoToSceneMission就不用再清空直接下个场景的回调里清空就行了
		if (MiniMapCtrl.Instance != null)
		{
			// Runs only when a minimap controller still exists, clearing the drawn path and hints.
			MiniMapCtrl.Instance.ClearPath();
			UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.DestroyAllHints();
		}
		
		GameDataSave.SaveDatas();

		// Forces normal speed for the next scene. Through SetTimeScale, the old scale is still
		// pushed onto the stack.
		SetTimeScale((float)1.0f);
		
		// 重置背景音乐  什么奇葩bug，进场景的时候还能播放一下主场景的背景音乐
		if (sceneState == SceneState.InScene)
		{
			AudioController.GetInstance().ClearMusic(AudioName.env);
			AudioController.GetInstance().PlaySound(AudioName.music_main, 1.0f);
		}
		else
		{
			AudioController.GetInstance().ClearMusic(AudioName.env);
		}
		
		// An automatic entry flag sends the player to the saved scene in fighting mode and is
		// cleared, so it applies once. Otherwise the scene and state passed to Quit are used.
		if (AssetsManager.isAutoEnter)
		{
			AssetsManager.isAutoEnter = false;
			GameSceneCtrl.LoadingScene(GameSceneCtrl.GetSceneFromID(GameDataSave.CurrentSceneID), SceneState.ForFighting);
		}
		else
		{
			GameSceneCtrl.LoadingScene(gameScene, sceneState);
		}
	}
	
	/// <summary>
	/// Saving on pause keeps position and progress if the app is then closed in the background.
	/// </summary>
	void OnApplicationPause(bool pause)
	{
		//暂停保存数据
		if (pause)
		{
			SavePlayerPos();
		}
	}

    /// <summary>
    /// Persists scene, position, facing, riding state and mission progress, then writes everything
    /// to storage.
    /// </summary>
    public void SavePlayerPos()
    {
		GameDataSave.PlayerHasBurn = true;
		
    	GameDataSave.CurrentSceneID = (int)GameSceneCtrl.GetCurrentScene(); 
    	
		GameDataSave.CurrentPlayerPosition = m_pCtrlPlayer.GetPosition();
		// Rotation is stored as Euler angles.
		GameDataSave.CurrentPlayerRotation = m_pCtrlPlayer.GetRotation().eulerAngles;
		GameDataSave.PlayerIsOnHorse = GetIsOnHorse();
		
		// 保存任务进度	
		m_MissionCtrl.SaveGameData();
		
		GameDataSave.SaveDatas();
    }
	
	void OnDestroy()
	{
		instance = null;
	}
	
	/// <summary>
	/// Marks every tutorial step and the guide achievement as finished in one call.
	/// </summary>
	public static void FinishedTutorial()
	{
		GameDataSave.PlayerHasBurn = true;
		GameDataSave.HasPlayedTutorial = true;
		GameDataSave.TutorialHasRideHorse = true;
		GameDataSave.TutorialMapFinshed = true;
    	GameDataSave.TutorialStoreFinshed = true;
		
		AchievementLoader.GetAchievementRealtimeData().finish_guide = true;
	}
	
	/// <summary>
	/// Resets tutorial flags and the player's kit to the tutorial start: no long gun, the pistol as
	/// the active gun, full health and starting ammunition.
	/// </summary>
	public static void RecoverTutorial()
	{
		// 人物数据
		GameDataSave.PlayerHasBurn = false;
		GameDataSave.HasPlayedTutorial = false;
		GameDataSave.TutorialHasRideHorse = false;
		GameDataSave.TutorialMapFinshed = false;
        GameDataSave.TutorialStoreFinshed = false;
		GameDataSave.PlayerIsOnHorse = false;

		AchievementLoader.GetAchievementRealtimeData().finish_guide = false;
		
		// 枪数据
		MyPlayerRealtimeData playerData = MyPlayerLoader.GetMyPlayerRealtimeData();
		playerData.long_gun_ID = -1;
		// The active gun becomes whatever pistol ID is stored, and isUsingGun is set so the gun is
		// drawn rather than the knife.
		playerData.gun_kind_ID = playerData.pistol_ID;
		playerData.current_blood = playerData.max_blood;
		playerData.isUsingGun = true;
		
		GunLoader.GetGunRealtimeData(121).own = false; // 获得后膛枪
		GunLoader.GetGunRealtimeData(0).bulletsNum = 2; // 子弹
		
		// 弹药数据
		GameDataSave.PistolBullet = BulletLoader.GetBulletOriData(0).origin_own;
		GameDataSave.ShotgunBullet = BulletLoader.GetBulletOriData(1).origin_own;
	}
	
	/// <summary>
	/// Each mini-game entry resets speed to 1 and then sends its begin message. The earlier scale
	/// is left on the stack for a later recover.
	/// </summary>
	public void AcceptShootGame()
	{
		SetTimeScale((float)1.0f);
		
		MessageDispatcher.Instance.DispatchMsg(-1, gameCtrlEntity.ID(), FSMMessageType.GameShootPracticeBegin);
	}
	
	/// <summary>
	/// Loads the gun from the player's base data for shooting practice and puts it in the right
	/// hand.
	/// </summary>
	public void GenereSpGun()
	{
		String gunName = CharacterGenerate.GetGunResourceName(MyPlayerLoader.GetMyPlayerOriData().gun_ID);
	   	StartCoroutine(GenerateSpGun(gunName));
	}
	
	IEnumerator GenerateSpGun(String gunName)
	{
		yield return StartCoroutine(m_pCharacterGenerate.GenerateGuns(gunName));
		
		myPlayer.gunR = m_pCharacterGenerate.GetGunGO(gunName);
	    myPlayer.gunR.layer = PlayerLayer;
	    
	    if (GameSystemSetting.ShouldPlayerUseLightProbe())
	    {
            myPlayer.gunR.renderer.useLightProbes = true;
            myPlayer.gunR.renderer.sharedMaterial.shader = Shader.Find("Mobile/Diffuse");
        }
        else
        {
			myPlayer.gunR.renderer.sharedMaterial.shader = Shader.Find("Unlit/Texture");
        }
        
        // Unlike the quick-draw gun, this one goes straight into the hand. Lighting follows the
        // player light-probe setting.
        myPlayer.SetGunMount(Player.GunMountPos.RightHand);
	}
	
	public void SetRoundTimeOver(bool timeover)
	{
		isRoundTimeOver = timeover;
	}
	
	public bool GetRoundTimeOver()
	{
		return isRoundTimeOver;
	}
	
	/// <summary>
	/// Only the first hit on the current target counts. Later hits, or hits on other targets, are
	/// ignored until ShootPracticeCtrl clears the success flag.
	/// </summary>
	public void ShootPracticeGunHit(ShootTargetCollider shootTargetCollider)
	{
		if (ShootPracticeCtrl.currentTargetHitSuccess == false
			&& shootTargetCollider.shootTarget == ShootPracticeCtrl.currentShootTarget)
		{
			ShootPracticeCtrl.currentTargetHitSuccess = true;
            ShootPracticeCtrl.shootTargetCollider = shootTargetCollider;
			MessageDispatcher.Instance.DispatchMsg(-1, gameCtrlEntity.ID(), FSMMessageType.GameShootPracticeHitSuccess);
		}
	}
	
	//After Round Time over
	public void SpGameOverLeave()
	{
		MessageDispatcher.Instance.DispatchMsg(-1, gameCtrlEntity.ID(), FSMMessageType.GameShootPracticeLeave);
	}
	
	//During Round
	public void SpShootingGiveUp()
	{
		MessageDispatcher.Instance.DispatchMsg(-1, gameCtrlEntity.ID(), FSMMessageType.GameShootPracticeGiveUp);
	}
	
	public void AcceptDrawGame()
	{
		SetTimeScale((float)1.0f);
		
		MessageDispatcher.Instance.DispatchMsg(-1, gameCtrlEntity.ID(), FSMMessageType.GameQuickDrawBegin);
	}
	
	/// <summary>
	/// Same as GenereSpGun, but the gun starts holstered on the right foot for the draw.
	/// </summary>
	public void GenereQdGun()
	{
		String gunName = CharacterGenerate.GetGunResourceName(MyPlayerLoader.GetMyPlayerOriData().gun_ID);
	   	StartCoroutine(GenerateQdGun(gunName));
	}
	
	IEnumerator GenerateQdGun(String gunName)
	{
		yield return StartCoroutine(m_pCharacterGenerate.GenerateGuns(gunName));
		
		myPlayer.gunR = m_pCharacterGenerate.GetGunGO(gunName);
	    myPlayer.gunR.layer = PlayerLayer;
	    
	    // Uses the AI light-probe setting, unlike the shooting-practice gun.
	    if (GameSystemSetting.ShouldAIUseLightProbe())
	    {
            myPlayer.gunR.renderer.useLightProbes = true;
            myPlayer.gunR.renderer.sharedMaterial.shader = Shader.Find("Mobile/Diffuse");
        }
        else
        {
			myPlayer.gunR.renderer.sharedMaterial.shader = Shader.Find("Unlit/Texture");
        }
        
        myPlayer.SetGunMount(Player.GunMountPos.RightFoot);
	}
	
	/// <summary>
	/// Reuses a kept quick-draw opponent by re-enabling, reparenting and re-registering it, then
	/// restarting its state machine. If none is kept, a new one is built.
	/// </summary>
	public void GenerateDrawEnemy(int currentRound)
	{	
		// DestroyQdEnemyPlayer keeps the object when the destroy setting is off, which makes this
		// reuse path possible.
		if (qdEnemyPlayer != null)
		{
			// 使能
			qdEnemyPlayer.SetActive(true);
            qdEnemyPlayer.PlayQdIdle();
			
			// 设置父节点
			m_pEnemyFactory.SetEnemyParent(qdEnemyPlayer.transform, true);
			
			// 注册
			m_pEnemyFactory.RegisterPlayerBase(qdEnemyPlayer.m_player);
			
			// 阴影
			if(GameSystemSetting.ShouldShowRealtimeShadow() == false && qdEnemyPlayer.Shadow == null)
			{
				UnityEngine.Object ShadowObject = Resources.Load("Prefabs/Shadow");
				qdEnemyPlayer.Shadow = Instantiate(ShadowObject) as GameObject;
				qdEnemyPlayer.Shadow.SetActiveRecursively(true);
				qdEnemyPlayer.Shadow.transform.parent  = qdEnemyPlayer.gameObject.transform;
				qdEnemyPlayer.Shadow.transform.localPosition = MissionCtrl.ShadowOffset;
			}
			
			MessageDispatcher.Instance.DispatchMsg(-1, qdEnemyPlayer.m_player.ID(), FSMMessageType.InitState);
			
			MessageDispatcher.Instance.DispatchMsg(-1, qdEnemyPlayer.m_player.ID(), FSMMessageType.GameQuickDrawBegin);
		}
		else
			StartCoroutine(GennerateQdEnemy(currentRound));
	}
	
	/// <summary>
	/// Rounds 1–5 use fixed outfits. Any other round picks a new body at random and derives head
	/// and pant from it.
	/// </summary>
	void GetAIQdClothes(int currentRound, ref int headID, ref int bodyID, ref int pantID)
	{
		switch (currentRound)
		{
		case 1:
			headID = 5;
			bodyID = 11;
			pantID = 22;
			break;
		case 2:
			headID = 1;
			bodyID = 14;
			pantID = 20;
			break;
		case 3:
			headID = 3;
			bodyID = 10;
			pantID = 17;
			break;
		case 4:
			headID = 7;
			bodyID = 12;
			pantID = 18;
			break;
		case 5:
			headID = 4;
			bodyID = 9;
			pantID = 23;
			break;
		default:
			// The loop starts with the body equal to the incoming value, so it rolls
			// Random.Range(8, 16), giving 8..15, until the result differs from that value.
			int bodyIDTemp = bodyID;
			for (; bodyIDTemp == bodyID; bodyIDTemp = UnityEngine.Random.Range(8, 16))
			{
			}	
			bodyID = bodyIDTemp;
			// Head and pant follow the body by fixed offsets. For example, body 10 gives head 2
			// and pant 18, matching the 0–7, 8–15 and 16–23 ranges noted in GennerateQdEnemy.
			headID = bodyIDTemp - 8;
			pantID = bodyIDTemp + 8;
			break;
		}
	}
	
	/// <summary>
	/// Builds a quick-draw opponent: its outfit comes from the round, its model comes from the
	/// cache or a fresh load, and it gets a holstered gun, movement, animation and state-machine
	/// start.
	/// </summary>
	IEnumerator GennerateQdEnemy(int currentRound)
	{
		MyPlayerOriData oriDatas = MyPlayerLoader.GetMyPlayerOriData();
		
        GameObject enermy = null;
		int gunID = 0;
		
		int body_ID = oriDatas.body_ID;
		int head_ID = oriDatas.head_ID;
		int pant_ID = oriDatas.pant_ID;
		// The player's own base outfit is the starting value, so the random default branch avoids
		// the player's body.
		GetAIQdClothes(currentRound, ref head_ID, ref body_ID, ref pant_ID);
		
		// 0-7 head 8 - 15 body 16-23 pant 
		String config = CharacterGenerate.GetCowBoyConfig(head_ID, body_ID, pant_ID);			
		// A cached model is taken as is. A fresh one must first get its Player, animation and
		// navigation components from AddCowboyComponent.
		if (m_pEnermyGC.GameObjectHas(config))
        {
            // load from caches
            enermy = m_pEnermyGC.GameObjectGet(config);
        }
        else
        {
            yield return StartCoroutine(m_pCharacterGenerate.GenerateCommonCharacter(config));
            enermy = m_pCharacterGenerate.GetCommonCharacter(config, AnimalType.Cowboy);

            AddCowboyComponent(enermy);
        }
		
        // create a new gameobject from par                		
		String gunName = CharacterGenerate.GetGunResourceName(gunID);
		// Gun ID 0 is hard-coded, so every quick-draw opponent gets the same gun resource.
		yield return StartCoroutine(m_pCharacterGenerate.GenerateGuns(gunName));
        
        Transform[] pgoAllChild = enermy.GetComponentsInChildren<Transform>();
        foreach(Transform trs in pgoAllChild)
        {
        	trs.gameObject.layer = EnemyLayer;
        }
        
		m_pEnemyFactory.SetEnemyParent(enermy.transform, true);
        
        // This Player component is the one AddCowboyComponent added, or the one already on the
        // cached object.
        qdEnemyPlayer = enermy.GetComponent<Player>();
        Transform pos = QuickDrawPosCtrl.GetInstance().EnemyStartPos;
        qdEnemyPlayer.SetNavMesEnable(false);
        qdEnemyPlayer.SetPosition(pos.position);
        // Only the yaw of the start marker is used, so any tilt of the marker is dropped.
        qdEnemyPlayer.SetRotation(pos.rotation.eulerAngles.y);
        qdEnemyPlayer.SetNavMesEnable(true);
		
		// 枪支
		qdEnemyPlayer.gunR = m_pCharacterGenerate.GetGunGO(gunName);
        qdEnemyPlayer.gunR.layer = EnemyLayer;
        
        if (GameSystemSetting.ShouldAIUseLightProbe())
        {
            qdEnemyPlayer.gunR.renderer.useLightProbes = true;
            qdEnemyPlayer.gunR.renderer.sharedMaterial.shader = Shader.Find("Mobile/Diffuse");
        }
        else
        {
			qdEnemyPlayer.gunR.renderer.sharedMaterial.shader = Shader.Find("Unlit/Texture");
        }
        
        // The gun starts on the right foot, like the player's quick-draw gun.
        qdEnemyPlayer.SetGunMount(Player.GunMountPos.RightFoot);
		
		//注册一下
		m_pEnemyFactory.RegisterPlayerBase(qdEnemyPlayer.m_player);

		// 提供移动属性
	  	qdEnemyPlayer.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.CanSprint = false;
	  	// Opponent movement uses the player's base stats without clothes or VIP bonuses.
	  	qdEnemyPlayer.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxSprintSpeed = oriDatas.run_speed;
	  	qdEnemyPlayer.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxRunSpeed = oriDatas.run_speed;
	  	qdEnemyPlayer.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxWalkSpeed = oriDatas.walk_speed;
	  	qdEnemyPlayer.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.NormalAcc = oriDatas.acc;
	  	qdEnemyPlayer.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.Dec = oriDatas.dec;
		qdEnemyPlayer.m_dPlayerData.steering.m_dSteerData.SetMaxSpeed(qdEnemyPlayer.m_dPlayerData.m_dMoveParam.m_dMaxSpeed);
		
		// 动作
		qdEnemyPlayer.animationCtrl.PlayAnimation(1, 0.0f, AnimationType.duelIdle01, true);
		
		// The state-machine messages go out after registration and setup, so the opponent starts
		// fully equipped.
		MessageDispatcher.Instance.DispatchMsg(-1, qdEnemyPlayer.m_player.ID(), FSMMessageType.InitState);
		
		MessageDispatcher.Instance.DispatchMsg(-1, qdEnemyPlayer.m_player.ID(), FSMMessageType.GameQuickDrawBegin);
		
		// 阴影
		if(GameSystemSetting.ShouldShowRealtimeShadow() == false && qdEnemyPlayer.Shadow == null)
		{
			UnityEngine.Object ShadowObject = Resources.Load("Prefabs/Shadow");
			qdEnemyPlayer.Shadow = Instantiate(ShadowObject) as GameObject;
			qdEnemyPlayer.Shadow.SetActiveRecursively(true);
			qdEnemyPlayer.Shadow.transform.parent  = qdEnemyPlayer.gameObject.transform;
			qdEnemyPlayer.Shadow.transform.localPosition = MissionCtrl.ShadowOffset;
		}
	}
	
	/// <summary>
	/// Turns a freshly loaded cowboy model into an enemy: layer, materials, and added Player,
	/// animation and navigation components.
	/// </summary>
	void AddCowboyComponent(GameObject enermy)
	{
		enermy.name = "Enemy Cowboy";
		
		if (enermy.animation != null)
			enermy.animation.cullingType = AnimationCullingType.AlwaysAnimate;
		
		Transform[] pgoAllChild = enermy.transform.GetComponentsInChildren<Transform>();
		foreach(Transform child in pgoAllChild)
        {
            child.gameObject.layer = EnemyLayer;
        }
		
		SkinnedMeshRenderer[] pgoAllMesh = enermy.transform.GetComponentsInChildren<SkinnedMeshRenderer>();                
        foreach(SkinnedMeshRenderer child in pgoAllMesh)
        {
        	if (GameSystemSetting.ShouldAIUseLightProbe())
        	{
                child.sharedMaterial.shader = Shader.Find("Mobile/Diffuse");
                child.useLightProbes = true;
			}
			else
			{
				child.sharedMaterial.shader = Shader.Find("Unlit/Texture");
			}
			
            child.updateWhenOffscreen = true;
        }
		
		// Components are added in order, because the Player setup below expects its AnimationCtrl
		// and NavMeshAgent to exist.
		Player player = enermy.AddComponent<Player>();
		enermy.AddComponent<AnimationCtrl>();	
		
		player.SetPosition(ModelInitPos.GetInstance().transform.position);
        NavMeshAgent meshAgent = enermy.AddComponent<NavMeshAgent>();
        // The agent is given a radius of 0.3 and enabled before InitPlayer runs.
        meshAgent.radius = 0.3f;
        meshAgent.enabled = true;
        player.InitPlayer(PlayerBaseType.Cowboy);
	    
		player.SetPlayerBones(enermy.transform, ModelBonesType.Cowboy);
        player.animationCtrl.InitAnmation(player, enermy, ModelBonesType.Cowboy, AnimalType.Cowboy);
		
		player.m_player.m_dPlayerBaseData.m_dProperty.modelType = ModelBonesType.Cowboy; // 这个必须
		GameRegion.SetColliderRegion(ModelBonesType.Cowboy, player);
	}
	
	/// <summary>
	/// True only while the opponent exists and is active, so a deactivated opponent kept for reuse
	/// counts as not generated.
	/// </summary>
	public bool GetGenerateEnemySuccess()
	{
		return qdEnemyPlayer != null && qdEnemyPlayer.IsActive();
	}
	
	public Player GetQdEnemyPlayer()
	{
		return qdEnemyPlayer;
	}
	
	//During Round
	public void QdShootingGiveUp()
	{
		MessageDispatcher.Instance.DispatchMsg(-1, gameCtrlEntity.ID(), FSMMessageType.GameQuickDrawGiveUp);
	}
	
	//After Round over
	public void QdGameOverLeave()
	{
		SetTimeScale((float)1.0f);
		MessageDispatcher.Instance.DispatchMsg(-1, gameCtrlEntity.ID(), FSMMessageType.GameQuickDrawLeave);
	}
	
	//After Round over
	public void QdGameOverRetry()
	{
		MessageDispatcher.Instance.DispatchMsg(-1, gameCtrlEntity.ID(), FSMMessageType.GameQuickDrawRetry);
	}
	
	/// <summary>
	/// Always deactivates and unregisters the opponent and removes its detached shadow. The object
	/// is destroyed and the reference cleared only when the destroy setting asks for it.
	/// </summary>
	public void DestroyQdEnemyPlayer()
	{
		if (qdEnemyPlayer == null)
			return;
		
		//恢复左右脚
		qdEnemyPlayer.RecoverQdMoveLeftRightParent();
		
		// 这个是只存在上一盘阴影将会脱离而存在,需要删除 
		m_pEnemyFactory.DeleteEnemyShadow(qdEnemyPlayer.gameObject.transform);
		
		//Disable
		qdEnemyPlayer.SetActive(false);
		
		// Unregistering keeps a hidden opponent out of GetActivePlayer results, such as head-look
		// targeting.
		m_pEnemyFactory.DeletePlayerBase(qdEnemyPlayer.m_player);
		
		//销毁
		if (GameSystemSetting.ShouldDestroyQdEnemy())
		{
			// Clearing the reference makes the next GenerateDrawEnemy build a new opponent instead
			// of reusing this one.
			Destroy(qdEnemyPlayer.gameObject);
			qdEnemyPlayer = null;
		}
	}
	
	/// <summary>
	/// Horse-ride mini-game entry: normal speed, then the begin message to the game entity.
	/// </summary>
	public void AcceptRideGame()
	{
		SetTimeScale((float)1.0f);
		
		MessageDispatcher.Instance.DispatchMsg(-1, gameCtrlEntity.ID(), FSMMessageType.GameHorseRideBegin);
	}
	//Ride Horse Event
	public void HrGameGiveUp()
	{
		MessageDispatcher.Instance.DispatchMsg(-1, gameCtrlEntity.ID(), FSMMessageType.GameHorseRideGiveUp);		
	}
	public void HrGameOverLeave()
	{
		MessageDispatcher.Instance.DispatchMsg(-1, gameCtrlEntity.ID(), FSMMessageType.GameHorseRideLeave);		
	}
	public void HrGameOverRetry()
	{
	}
	
	/// <summary>
	/// Darts mini-game entry. The earlier time scale stays on the stack.
	/// </summary>
	public void AcceptDartGame()
	{
		SetTimeScale((float)1.0f);
				
		MessageDispatcher.Instance.DispatchMsg(-1, gameCtrlEntity.ID(), FSMMessageType.GameDartBegin);
	}
	//Dart Event
	public void DartGameGiveUp()
	{
		MessageDispatcher.Instance.DispatchMsg(-1, gameCtrlEntity.ID(), FSMMessageType.GameDartGiveUp);
	}
	public void DartGameOverLeave()
	{
		MessageDispatcher.Instance.DispatchMsg(-1, gameCtrlEntity.ID(), FSMMessageType.GameDartLeave);
	}
	public void DartGameOverRetry()
	{
	}
	//21 - Blackjack Event Handler
	
	public void AcceptTwentyOneGame()
	{
		SetTimeScale((float)1.0f);
				
		MessageDispatcher.Instance.DispatchMsg(-1, gameCtrlEntity.ID(), FSMMessageType.GameTwentyOneBegin);
	}
	//21 - Blackjack Event
	public void TwentyOneGameGiveUp()
	{
		MessageDispatcher.Instance.DispatchMsg(-1, gameCtrlEntity.ID(), FSMMessageType.GameTwentyOneGiveUp);
	}
	public void TwentyOneGameOverLeave()
	{
		MessageDispatcher.Instance.DispatchMsg(-1, gameCtrlEntity.ID(), FSMMessageType.GameTwentyOneLeave);
	}
	
}
