/*
 * Places and drives mission content in the loaded scene. InitMissionData must run first: it caches
 * GameCtrl and creates the parent object for enemies. InitMissionNpc then sets up main and then
 * branch mission receive points (an NPC, a particle effect and a minimap hint), each only when
 * that mission's receive scene is the current one, and spawns ambient animals, NPCs and boxes.
 * While a mission is received, ParseMission reads the step at
 * GameDataSave.MissionTypeCurrentIndex. For most step types it either sets the step up here,
 * spawning content and messaging the mission entity's FSM, or navigates to the step's scene.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public partial class MissionCtrl : MonoInstance<MissionCtrl>
{
    #region Private Member Variable
    /// <summary>
    /// Cached in InitMissionData. BringNpcBack in ParseMission reads it, so InitMissionData has to
    /// run before any mission is parsed.
    /// </summary>
    GameCtrl gameCtrl;
    /// <summary>
    /// Created in InitMissionData and handed to the enemy factory as the parent for spawned
    /// enemies.
    /// </summary>
    GameObject oldMissionPlayerParent;
    Object ShadowObject;
    /// <summary>
    /// Small upward offset, presumably so a shadow sits just above the ground instead of
    /// overlapping it.
    /// </summary>
    public static Vector3 ShadowOffset = new Vector3(0,0.03f,0);
    /// <summary>
    /// The value here is only a default. InitMissionNpc overwrites it from GameSystemSetting each
    /// time it runs.
    /// </summary>
    public static int MAX_POLICE_NUM = 3; //警察的数量
    /// <summary>
    /// Set by DealHints during a first start and cleared by GameSceneAfterLoad once the hint has
    /// been shown. ShowWords and ShowTime carry the pending hint.
    /// </summary>
    bool ShouldShowHints = false;
    float ShowTime;
    /// <summary>
    /// Static, so these values belong to the type rather than to an instance and persist while the
    /// instance is replaced.
    /// </summary>
    public static bool ShouldNavMission = false;
    public static MissionUnlockType NavMissionType = MissionUnlockType.Main;
    public static int NavMissionID = 0;

    /// <summary>
    /// Collects the kind of every receive-point effect played by this class, in the order they were
    /// played.
    /// </summary>
    private List<Effects> listEffects = new List<Effects>();
    #endregion
    #region Public Member Variable
    /// <summary>
    /// Collects every scene position where this class has placed a mission NPC. A position can
    /// appear more than once if it is set up again.
    /// </summary>
    private List<ScenePosType> AllMissionPoss = new List<ScenePosType>();
    [HideInInspector]
    public Dictionary<int, Player> missionMainPlayer = new Dictionary<int, Player>();
    /// <summary>
    /// Maps a main mission ID to the scene position of its receive-point effect. InitMissionBranch
    /// reads it so that a branch marker is not put on a spot a main mission already uses.
    /// </summary>
    public Dictionary<int, ScenePosType> missionMainEffect = new Dictionary<int, ScenePosType>();

    public Dictionary<int, Player> missionBranchPlayers = new Dictionary<int, Player>();
    /// <summary>
    /// Maps a branch mission ID to the position of its marker. A key that is present means the
    /// marker was already placed, so InitMissionBranch does not place it a second time.
    /// </summary>
    public Dictionary<int, ScenePosType> missionBranchEffect = new Dictionary<int, ScenePosType>();

    /// <summary>
    /// Lists of ambient characters by kind. KillAllPeople turns the permanent NPCs into enemies and
    /// only puts minimap markers on the non-permanent ones.
    /// </summary>
    public List<Player> nonTaskPerNpcPlayers = new List<Player>();
    public List<Player> nonTaskNonPerNpcPlayers = new List<Player>();
    public List<Player> noneMissionAnimalPlayers = new List<Player>();
    public List<Player> policePlayers = new List<Player>();
    /// <summary>
    /// Delay in seconds used by WaitToParseNextMission. It stays at 30 until a KillEnemy step
    /// copies in the wait_time of the next kill step.
    /// </summary>
    private float waitTime = 30;
    string ShowWords = string.Empty;//显示文字
    #endregion

    public MissionData m_dMissionData = new MissionData();
    public MissionSpecialData m_dMissionSpecialData = new MissionSpecialData();
    public List<GameObject> dropItems = new List<GameObject>();
    private int CurPoliceLevel = 0;
    [HideInInspector]
    public Player TutorialEnemyPlayer = null;
    public static MissionCtrl GetInstance()
    {
        // Returns the singleton kept by the MonoInstance base; nothing is created here.
        return MonoInstance<MissionCtrl>.instance;
    }

    /// <summary>
    /// Must be called before InitMissionNpc. It loads saved data and routes enemy spawns under a
    /// new "old mission player" object.
    /// </summary>
    public void InitMissionData()
    {
        gameCtrl = GameCtrl.GetInstance();
        ReadGameData();
        oldMissionPlayerParent = new GameObject("old mission player");
        gameCtrl.m_pEnemyFactory.SetEnemyParent(oldMissionPlayerParent.transform, false);
    }
    /// <summary>
    /// The order of these calls matters. Main runs before branch so that the branch pass can see
    /// the positions main has already claimed in missionMainEffect. The police cap is read before
    /// anything spawns. Non-permanent NPCs appear only after the tutorial has been played.
    /// </summary>
    public void InitMissionNpc()
    {
        MAX_POLICE_NUM = GameSystemSetting.GetPoliceMaxNum();
        InitMissionMain(true);
        InitMissionBranch(true);
        CheckShouldNavMission();
        InitNoTaskingAnimal();
        InitNoTaskingNpc();
        if (GameDataSave.HasPlayedTutorial)
        {
            InitNoPermanentNpc();
        }
        InitCollectableBox();
    }
    public MissionState GetMissionMainState()
    {
        // There are only two outcomes: a received main mission counts as in progress, anything
        // else as none.
        MissionState state;
        if (GameDataSave.ReceivedCurMissionMain)
        {
            state = MissionState.DoingMission;
        }
        else
        {
            state = MissionState.NoMission;
        }
        return state;
    }
    public MissionState GetMissionBranchState()
    {
        MissionState state;
        if (GameDataSave.ReceivedCurMissionBranch)
        {
            state = MissionState.DoingMission;
        }
        else
        {
            state = MissionState.NoMission;
        }
        return state;
    }
    public void InitMissionMain(bool firstTimeStart)
    {
        // Main missions can be switched off by a setting, in which case nothing is placed at all.
        if (GameSystemSetting.ShouldShowMainMission() == false)
            return;
        // With no mission received, the current main index is rebuilt from the finished flags. The
        // loop keeps overwriting it, so the last finished position wins. Example: four missions
        // with positions 0 and 2 finished give 1, then 3. The Min then caps the index at Count - 1
        // = 3, so it stays inside the list even when all four are finished.
        if (GameDataSave.ReceivedCurMissionMain == false)
        {
            List<int> missionIds = MissionMainLoader.GetMissionKindIDs();
            for (int i = 0; i < missionIds.Count; ++i)
            {
                if (MissionMainLoader.GetMissionMainRealData(missionIds[i]).hasFinished)
                {
                    GameDataSave.MissionMainID = i + 1;
                }
            }
            GameDataSave.MissionMainID = Mathf.Min(GameDataSave.MissionMainID, missionIds.Count - 1);//设置最大值
        }
        int mainMissionID = GameDataSave.ReadMissionMainID();
        // An index past the end of the mission list means every main mission is done.
        if (mainMissionID >= MissionMainLoader.GetMissionKindIDs().Count)
        {
            //主线任务全部做完了
            return;
        }
        MissionState state = GetMissionMainState();
        MissionMainOriData oriData = MissionMainLoader.GetMissionOriData(mainMissionID);

        switch (state)
        {
            case MissionState.NoMission://得到任务，任务还没有开启(显示任务接受点)
                {
                    // While any mission is running, no new receive point is offered.
                    if (IsInMission())
                        break;
                    if (MissionMainLoader.GetMissionMainRealData(GameDataSave.MissionMainID).hasFinished)
                        break;//如果这个任务已经做完了，不再显示这个任务点


                    // The receive point is only built when its scene is the loaded one. Otherwise
                    // only the navigation check below runs.
                    if (oriData.missionReceiveScene == GameSceneCtrl.GetCurrentScene())
                    {
                        Transform pos = ScenePosCtrl.GetInstance().GetScenePos(oriData.missionRecPosType);
                        // A missing scene position breaks out of the switch, which also skips
                        // CheckMissionMainNav.
                        if (pos == null)
                            break;
                        // Anything already standing on this position is cleared first so the
                        // mission NPC and effect don't overlap it.
                        DestroyNPCPlayer(oriData.missionRecPosType);
                        DestroyNpcEffct(oriData.missionRecPosType);
                        AllMissionPoss.Add(oriData.missionRecPosType);
                        listEffects.Add(Effects.MissionMainEffect);
                        GunParticalEffectsCtrl.GetInstance().PlayEffect(Effects.MissionMainEffect, new EffectParam(pos.position,Vector3.zero, -1, null, oriData.missionRecPosType, true),new ColliderMissionParam(MissionUnlockType.Main, GameDataSave.MissionMainID));
                        // Dictionary.Add throws if this mission ID is already a key, so each ID
                        // must be added only once per set of placed markers.
                        missionMainEffect.Add(GameDataSave.MissionMainID, oriData.missionRecPosType);
                        // The NPC is spawned by a coroutine, so it appears after this method has
                        // returned.
                        StartCoroutine(GenerateMissionPerson(oriData.mission_animal_ID, oriData.missionRecPosType, false, GameDataSave.MissionMainID, MissionNpcType.MainMissionNPC, NonTaskNpcLoader.GetNPCenemyOriData(oriData.mission_animal_ID).animalType));
                        UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.GenerateMiniMapHints(new MiniMapHintsParam(MiniMapHintsType.MissionMainPos, pos.position, GameDataSave.MissionMainID));
                        // Before the tutorial has been played, the main-mission minimap hint is
                        // switched on explicitly.
                        if(!GameDataSave.HasPlayedTutorial) UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.SetHintsActive(MiniMapHintsType.MissionMainPos);
                        GameCtrl.GetInstance().m_MissionEntity.SetTargetPos(pos.position);
                    }
                    CheckMissionMainNav();
                    break;
                }
            case MissionState.DoingMission://得到任务，并且正在做任务
                {
                    // Called with a received main mission, so GetMissionType resolves the current
                    // step from the main mission's data.
                    ParseMission(firstTimeStart);
                    break;
                }
        }
    }

    public void InitMissionBranch(bool firstTimeStart)
    {
        // Branch missions are hidden by this setting and while a kill-all-people step is running.
        if (GameSystemSetting.ShouldShowBranchMission() == false)
            return;
        if (IsInMissionKillAllPeople())//杀光所有人的任务期间不显示支线
            return;

        GameScenes curScene =  GameSceneCtrl.GetCurrentScene();
        List<int> listIDs = MissionBranchLoader.GetMissionBranchKindIDs();
        List<MissionBranchOriData> showIds = new List<MissionBranchOriData>();
        // First pass: choose which branches could be offered. A branch qualifies when no main
        // mission NPC stands on its receive position, its scene is the loaded one, it isn't
        // finished and it is unlocked.
        for (int i = 0; i < listIDs.Count; ++i)
        {
            MissionBranchOriData oriData = MissionBranchLoader.GetMissionBranchOriData(listIDs[i]);
            MissionBranchRealData realdata = MissionBranchLoader.GetMissionBranchRealData(listIDs[i]);
            bool hasContain = false;
            //如果主线任务已经将该地点给使用了，不再显示此任务，例如： 主线任务和支线任务的看守牛羊任务可能会刷出在同一个地点
            foreach (int key in missionMainPlayer.Keys)
            {
                if(missionMainPlayer[key].m_player.m_dPlayerBaseData.m_dAIdata.scenePosType == oriData.missionRecPosType)
                {
                    hasContain = true;
                    break;
                }
            }
            if (hasContain == false && oriData.missionReceiveScene == curScene && realdata.hasFinished == false && MissionBranchLoader.IfMissionUnlock(listIDs[i]))
            {
                showIds.Add(oriData);
            }
        }

        // Second pass: place markers for the chosen branches. It stops as soon as any mission is
        // running.
        for (int i = 0; i < showIds.Count; ++i)
        {
            if (IsInMission()) //当还在任务状态中不在刷新其他任务,因为当支线任务进行时会调用Receive中的 InitMissionBranch()
                break;

            //如果目前接了支线任务，就不去处理这个任务了
            if (GameDataSave.ReceivedCurMissionBranch == false || showIds[i].ID != GameDataSave.MissionBranchID)
            {
                bool hasContain = false;
                // Checks whether a main mission effect already occupies this branch's position.
                foreach (int key in missionMainEffect.Keys)
                {
                    if (missionMainEffect[key] == showIds[i].missionRecPosType)
                    {
                        hasContain = true;
                        break;
                    }
                }
                // If the marker was recorded but its minimap hint is gone, only the hint is
                // rebuilt; the effect and NPC are not spawned again.
                if (missionBranchEffect.ContainsKey(showIds[i].ID) && !UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.ContainMissionHint(MiniMapHintsType.MissionBranchPos, showIds[i].ID))
                {
                    Transform pos = ScenePosCtrl.GetInstance().GetScenePos(showIds[i].missionRecPosType);
                    if (pos != null)
                    {
                        UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.GenerateMiniMapHints(new MiniMapHintsParam(MiniMapHintsType.MissionBranchPos, pos.position, showIds[i].ID));
                    }
                }
                // A full marker is built only when none is recorded for this branch and no main
                // mission uses the spot. Recording the ID in missionBranchEffect is what keeps a
                // later call from doing this twice.
                if (missionBranchEffect.ContainsKey(showIds[i].ID) == false && !hasContain)
                {
                    DestroyNPCPlayer(showIds[i].missionRecPosType);
                    DestroyNpcEffct(showIds[i].missionRecPosType);
                    Transform pos = ScenePosCtrl.GetInstance().GetScenePos(showIds[i].missionRecPosType);
                    // A missing scene position skips this one branch and the loop goes on to the
                    // next.
                    if (pos == null)
                        continue;
                    AllMissionPoss.Add(showIds[i].missionRecPosType);
                    StartCoroutine(GenerateMissionPerson(showIds[i].mission_animal_ID, showIds[i].missionRecPosType, false, showIds[i].ID, MissionNpcType.BranchMissionNPC, NonTaskNpcLoader.GetNPCenemyOriData(showIds[i].mission_animal_ID).animalType));
                    listEffects.Add(Effects.MissionBranchEffect);
                    GunParticalEffectsCtrl.GetInstance().PlayEffect(Effects.MissionBranchEffect, new EffectParam(pos.position, Vector3.zero, -1, null, showIds[i].missionRecPosType, true), new ColliderMissionParam(MissionUnlockType.Branch, showIds[i].ID));
                    missionBranchEffect.Add(showIds[i].ID, showIds[i].missionRecPosType);
                    UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.GenerateMiniMapHints(new MiniMapHintsParam(MiniMapHintsType.MissionBranchPos, pos.position, showIds[i].ID));
                }
            }
        }

        // If a branch mission has been received, its current step is set up in the same way as for
        // a main mission.
        MissionState state = GetMissionBranchState();
        switch (state)
        {
            case MissionState.NoMission://得到任务，任务还没有开启(显示任务接受点)
                {
                    break;
                }
            case MissionState.DoingMission://得到任务，并且正在做任务
                {
                    ParseMission(firstTimeStart);
                    break;
                }
        }
    }
    /// <summary>
    /// Resolves the step type at index for the received mission and returns that mission's data
    /// through missionData. Main takes precedence when both flags are set. An index past the step
    /// list gives Null, though missionData has still been filled. Example: three steps and index 3
    /// gives Null.
    /// </summary>
    MissionType GetMissionType(ref MissionBaseOriData missionData, int index)
    {
        if (GameDataSave.ReceivedCurMissionMain == false && GameDataSave.ReceivedCurMissionBranch == false)
        {
            return MissionType.Null;
        }
        if (GameDataSave.ReceivedCurMissionMain)
        {
            int mainMissionID = GameDataSave.ReadMissionMainID();
            missionData = MissionMainLoader.GetMissionOriData(mainMissionID);
            if (index >= missionData.missionTypes.Count)
            {
                return MissionType.Null;
            }
        }
        else
        {
            int branchMissionID = GameDataSave.ReadMissionBranchID();
            missionData = MissionBranchLoader.GetMissionBranchOriData(branchMissionID);
            if (index >= missionData.missionTypes.Count)
            {
                return MissionType.Null;
            } 
        }
        return missionData.missionTypes[index];
    }
    public MissionType GetCurMissionType()
    {
        MissionBaseOriData missionData = null;
        return GetMissionType(ref missionData, GameDataSave.MissionTypeCurrentIndex);
    }

    public MissionType GetCurMissionType(ref MissionBaseOriData missionData)
    {
       return GetMissionType(ref missionData, GameDataSave.MissionTypeCurrentIndex);
    }

    /// <summary>
    /// Looks one step ahead. It returns true only when the next step is KillEnemy with a wait_time
    /// above zero, and that wait is passed out through waitTime. Example: steps [Arrive, KillEnemy,
    /// KillEnemy] at index 1 with a next wait_time of 5 give true and 5.
    /// </summary>
    public bool IsNextKillEnemyContinue(ref float waitTime)
    {
        MissionBaseOriData missionData = null;
        int nextIndex = GameDataSave.MissionTypeCurrentIndex + 1;
        MissionType type = GetMissionType(ref missionData, nextIndex);
        if (type != MissionType.KillEnemy) return false;
        MissionKillEnemyOriData missionKillEnemyOriData = MissionKillEnemyLoader.GetMissionKillEnemyOriData(missionData.mission_IDs[nextIndex]);
        waitTime = missionKillEnemyOriData.wait_time;
        return waitTime > 0;
    }


    /// <summary>
    /// Sets up the step at GameDataSave.MissionTypeCurrentIndex of the received mission. When the
    /// step's scene differs from the loaded one, most cases only start navigation. The UI step
    /// description is refreshed before anything else.
    /// </summary>
    void ParseMission(bool firstTimeStart)
    {
        UI_Manage.GetInstance().uiPlayingUICreator.UpdateMissionDescribeState();

        MissionBaseOriData missionData = null;
        MissionType type = GetCurMissionType(ref missionData);

        switch (type)
        {
            case MissionType.Arrive:
                {
                    SavePlayerState();
                    // Horse-ride effects are turned off only if a MiniGameCtrl exists in this
                    // scene.
                    if (MiniGameCtrl.GetInstance() != null)
                    {
                        MiniGameCtrl.GetInstance().DisableEffect(Effects.HorseRideEffect);
                    }

                    MissionArriveDesOriData arriveData = MissionArriveDesLoader.GetMissionArriveDesOriData(missionData.mission_IDs[GameDataSave.MissionTypeCurrentIndex]);
                    if (arriveData.gameScene == GameSceneCtrl.GetCurrentScene())
                    {
                        Debug.Log(arriveData.scenePosType);
                        // Moves the mission entity's target to the destination and switches its
                        // FSM into run-to-destination. The effect and minimap hint mark the same
                        // spot.
                        Vector3 transPos = ScenePosCtrl.GetInstance().GetScenePos(arriveData.scenePosType).position;
                        GameCtrl.GetInstance().m_MissionEntity.SetTargetPos(transPos);
                        MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_MissionEntity.ID(), FSMMessageType.Mission_RunToDes);
                        //播放目的地的特效
                        GunParticalEffectsCtrl.GetInstance().PlayEffect(Effects.DestinationEffect, new EffectParam(transPos, Vector3.zero, -1, null, ScenePosType.Null, true));
                        UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.GenerateMiniMapHints(new MiniMapHintsParam(MiniMapHintsType.ArrivePos, transPos, -1));
                    }
                    else
                    {
                        NavToMissionScene(arriveData.gameScene);
                    }
                    break;
                }
            case MissionType.ArriveScene:
                {
                    SavePlayerState();
                    MissionArriveSceneOriData arriveData = MissionArriveSceneLoader.GetMissionArriveSceneOriData(missionData.mission_IDs[GameDataSave.MissionTypeCurrentIndex]);
                    if (arriveData.gameScene == GameSceneCtrl.GetCurrentScene())
                    {
                        // Already in the required scene, so this step is complete as soon as it is
                        // parsed.
                        FinishedSmallStage();
                    }
                    else
                    {
                        NavToMissionScene(arriveData.gameScene);
                    }
                    break;
                }
            case MissionType.KillEnemy:
                {
                    // Ambient NPCs and police are hidden before the enemies spawn.
                    HideNonNpcAndPolice();
                    MissionKillEnemyOriData missionKillEnemyOriData = MissionKillEnemyLoader.GetMissionKillEnemyOriData(missionData.mission_IDs[GameDataSave.MissionTypeCurrentIndex]);
                    bool hasKilling = false;
                    // When the previous step was also KillEnemy, this counts as a continued fight.
                    // SavePlayerState then runs only on the first of a run of kill steps.
                    if (GameDataSave.MissionTypeCurrentIndex >= 1 && missionData.missionTypes[GameDataSave.MissionTypeCurrentIndex - 1] == MissionType.KillEnemy)
                    {
                        hasKilling = true;
                    }
                    if (!hasKilling) SavePlayerState();

                    if (missionKillEnemyOriData.gameScene == GameSceneCtrl.GetCurrentScene())
                    {
                        // Clears recorded enemy occupancy before the new enemy wave is placed.
                        if (EnemyPosCtrl.GetInstance() != null) EnemyPosCtrl.GetInstance().ClearHasEnemy();
                        StartCoroutine(GenerateEnemyModel(missionKillEnemyOriData.enemyTypes, missionKillEnemyOriData.enemy_IDs, missionKillEnemyOriData.scenePosType));
                        MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_MissionEntity.ID(), FSMMessageType.Mission_KillEnemy);
                    }
                    else
                    {
                        NavToMissionScene(missionKillEnemyOriData.gameScene);
                    }
                    float waitTime = 0;
                    // This check runs whether or not the enemies spawned here. If the next kill
                    // step has a wait, it is scheduled to start after that delay, without waiting
                    // for this one to be completed.
                    if( IsNextKillEnemyContinue(ref waitTime))
                    {
                        this.waitTime = waitTime;
                        // Started by method name, the form that Unity's StopCoroutine(string) is
                        // able to cancel. The wait is read from the field when the coroutine
                        // starts.
                        StartCoroutine("WaitToParseNextMission", GameDataSave.MissionTypeCurrentIndex + 1);
                    }
                    break;
                }
            case MissionType.SmallGame:
                {
                    SavePlayerState();
                    MissionSmallGameOriData missionSmallGameOriData = MissionSmallGameLoader.GetMissionSmallGameOriData(missionData.mission_IDs[GameDataSave.MissionTypeCurrentIndex]);
                    if (missionSmallGameOriData.gameScene == GameSceneCtrl.GetCurrentScene())
                    {
                        m_dMissionData.ClearSmallGame();
                        MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_MissionEntity.ID(), FSMMessageType.Mission_PlaySmallGame);
                    }
                    else
                    {
                        NavToMissionScene(missionSmallGameOriData.gameScene);
                    }
                    break;
                }
            case MissionType.FindGoods:
                {
                    SavePlayerState();
                    MissionFindGoodsOriData missionFindGoodsOriData = MissionFindGoodsLoader.GetMissionFindGoodsOriData(missionData.mission_IDs[GameDataSave.MissionTypeCurrentIndex]);
                    if (missionFindGoodsOriData.gameScene == GameSceneCtrl.GetCurrentScene())
                    {
                        // A mounted player is first taken fully off the horse. That means the
                        // mount flag, the gun on foot, idle animation and stick control, the
                        // camera orbit and the run-without-horse FSM message, in that order.
                        if (GameCtrl.GetInstance().GetIsOnHorse())
                        {
                            MyCtrlPlayer playerNow = GameCtrl.GetInstance().m_pCtrlPlayer;
                            playerNow.SetPlayerOffHorse();
                            GameCtrl.GetInstance().SetIsOnHorse(false);
                            playerNow.ctrlPlayer.MountGunToFoot();
                            playerNow.ctrlPlayer.animationCtrl.StopAnimationLayer1();

                            playerNow.ctrlPlayer.animationCtrl.PlayAnimation(1f, 0f, AnimationType.Idle_01, true);
                            playerNow.ctrlPlayer.SetCurrentMoveStates(CommonMoveStates.MoveType.RockCtrl);

                            playerNow.myHorse.animationCtrl.StopAnimationLayer1();

                            GameCtrl.GetInstance().cameraCtrl.SetTarget(CameraTBOrbitPos.RunWithoutHorse, 1f);
                            MessageDispatcher.Instance.DispatchMsg(playerNow.ID(), playerNow.ID(), FSMMessageType.MyCtrl_RunWithoutHorse);
                        }
                        // The horse is hidden whether or not the player was riding it.
                        GameCtrl.GetInstance().myHorse.SetActive(false);
                        StartCoroutine(GenerateMissionFindAnimals(missionFindGoodsOriData, missionFindGoodsOriData.scenePosType));
                    }
                    else
                    {
                        NavToMissionScene(missionFindGoodsOriData.gameScene);
                    }
                    break;
                }
            case MissionType.TakeHorse:
                {
                    SavePlayerState();
                    // In the Bar scene this step sets nothing up beyond saving the player state.
                    if (GameSceneCtrl.GetCurrentScene() == GameScenes.Bar)
                    {
                        break;
                    }
                    int findHorseIndex = 0;
                    // Finds the first FindHorse step to learn which animal the horse should be
                    // dressed as. If there is no such step, index 0 is used.
                    for (int i = 0; i < missionData.mission_IDs.Count; ++i)
                    {
                        if (missionData.missionTypes[i] == MissionType.FindHorse)
                        {
                            findHorseIndex = i;
                            break;
                        }
                    }
                    AnimalOriData aniOriData = AnimalLoader.GetAnimalOriData(MissionFindGoodsLoader.GetMissionFindGoodsOriData(missionData.mission_IDs[findHorseIndex]).goods_ID);
                    StartCoroutine(ChangeHorseClothes(aniOriData.animalType));
                    // The horse becomes the mission entity's target player.
                    GameCtrl.GetInstance().SetHorseParam(3);
                    GameCtrl.GetInstance().m_MissionEntity.SetTargetPlayer(GameCtrl.GetInstance().myHorse);
                    // The mission giver is spawned again at the receive point, but only when this
                    // is the receive scene.
                    if (missionData.missionReceiveScene == GameSceneCtrl.GetCurrentScene())
                    {
                        AllMissionPoss.Add(missionData.missionRecPosType);
                        StartCoroutine(GenerateMissionPerson(missionData.mission_animal_ID, missionData.missionRecPosType, true, missionData.ID, missionData.isMissionMain ? MissionNpcType.MainMissionNPC : MissionNpcType.BranchMissionNPC, NonTaskNpcLoader.GetNPCenemyOriData(missionData.mission_animal_ID).animalType));
                        Transform pos = ScenePosCtrl.GetInstance().GetScenePos(missionData.missionRecPosType);
                        if (pos == null) break;
                    }
                    break;
                }
            case MissionType.FindHorse:
                {
                    SavePlayerState();
                    break;
                }
            case MissionType.BringBackArrive:
                {
                    SavePlayerState();
                    // The bring-back scene decides whether the giver and its marker are placed
                    // here or the player is navigated.
                    MissionBringBackOriData oriData = MissionBringBackLoader.GetMissionBringBackOriData(missionData.mission_IDs[GameDataSave.MissionTypeCurrentIndex]);
                    if (oriData.gameScene == GameSceneCtrl.GetCurrentScene())
                    {
                        Transform pos = ScenePosCtrl.GetInstance().GetScenePos(missionData.missionRecPosType);
                        if (pos == null) break;
                        DestroyNPCPlayer(missionData.missionRecPosType);
                        DestroyNpcEffct(missionData.missionRecPosType);
                        AllMissionPoss.Add(missionData.missionRecPosType);
                        StartCoroutine(GenerateMissionPerson(missionData.mission_animal_ID, missionData.missionRecPosType, true, missionData.ID, missionData.isMissionMain ? MissionNpcType.MainMissionNPC : MissionNpcType.BranchMissionNPC, NonTaskNpcLoader.GetNPCenemyOriData(missionData.mission_animal_ID).animalType));

                        // The receive-point effect and its record go into the main or the branch
                        // dictionary depending on the mission's kind. Dictionary.Add throws if
                        // that key is already present.
                        if (missionData.isMissionMain)
                        {
                            GunParticalEffectsCtrl.GetInstance().PlayEffect(Effects.MissionMainEffect, new EffectParam(pos.position, Vector3.zero, -1, null, missionData.missionRecPosType, true), new ColliderMissionParam(MissionUnlockType.Main, missionData.ID));
                            missionMainEffect.Add(GameDataSave.MissionMainID, missionData.missionRecPosType);
                        }
                        else
                        {
                            GunParticalEffectsCtrl.GetInstance().PlayEffect(Effects.MissionBranchEffect, new EffectParam(pos.position, Vector3.zero, -1, null, missionData.missionRecPosType, true), new ColliderMissionParam(MissionUnlockType.Branch, missionData.ID));
                            missionBranchEffect.Add(missionData.ID, missionData.missionRecPosType);
                        }

                        MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_MissionEntity.ID(), FSMMessageType.Mission_BringBootyBack);
                    }
                    else
                    {
                        NavToMissionScene(oriData.gameScene);
                    }
                    break;
                }
            case MissionType.FindNpc://暂时找动物和找人做的事情一样，都是找个动物
                {
                     SavePlayerState();
                    // The animal to find is spawned here. If the step also has enemies, they spawn
                    // from the linked kill-enemy data.
                    MissionFindGoodsOriData missionFindGoodsOriData = MissionFindGoodsLoader.GetMissionFindGoodsOriData(missionData.mission_IDs[GameDataSave.MissionTypeCurrentIndex]);
                    if (missionFindGoodsOriData.gameScene == GameSceneCtrl.GetCurrentScene())
                    {
                        StartCoroutine(GenerateMissionFindAnimals(missionFindGoodsOriData, missionFindGoodsOriData.scenePosType));
                        if (missionFindGoodsOriData.hasEnemy)
                        {
                            HideNonNpcAndPolice();
                            if (EnemyPosCtrl.GetInstance() != null) EnemyPosCtrl.GetInstance().ClearHasEnemy();
                            MissionKillEnemyOriData missionKillEnemyOriData = MissionKillEnemyLoader.GetMissionKillEnemyOriData(missionFindGoodsOriData.kill_enemy_id);
                            StartCoroutine(GenerateEnemyModel(missionKillEnemyOriData.enemyTypes, missionKillEnemyOriData.enemy_IDs, missionKillEnemyOriData.scenePosType));
                        }
                        MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_MissionEntity.ID(), FSMMessageType.Mission_SaveNpc);
                    }
                    else
                    {
                        NavToMissionScene(missionFindGoodsOriData.gameScene);
                    }
                    break;
                }
            case MissionType.BringNpcBack:
                {
                    SavePlayerState();
                    MissionBringBackOriData oriData = MissionBringBackLoader.GetMissionBringBackOriData(missionData.mission_IDs[GameDataSave.MissionTypeCurrentIndex]);

                    //首先找到找npc的任务
                    int findNpcIndex = -1;
                    for (int i = 0; i < missionData.mission_IDs.Count; ++i)
                    {
                        if (missionData.missionTypes[i] == MissionType.FindNpc)
                        {
                            findNpcIndex = i;
                            break;
                        }
                    }
                    // Without a FindNpc step the whole method returns, and no FSM message is sent.
                    if (findNpcIndex == -1) return;
                    AllMissionPoss.Add(missionData.missionRecPosType);
                    MissionFindGoodsOriData findGoodsOriData = MissionFindGoodsLoader.GetMissionFindGoodsOriData(missionData.mission_IDs[findNpcIndex]);
                    AnimalOriData animalOriData = AnimalLoader.GetAnimalOriData(findGoodsOriData.goods_ID);
                    Player targetPlayer = gameCtrl.m_MissionEntity.GetTargetPlayer();
                    // The animal is spawned again unless the mission entity already targets a
                    // player of the same animal type. That existing follower is told to follow the
                    // player to the destination instead.
                    if (targetPlayer == null || targetPlayer.m_player.m_dPlayerBaseData.m_dAIdata.animalType != animalOriData.animalType)
                    {
                        StartCoroutine(GenerateMissionBringBackAnimals(findGoodsOriData, ScenePosType.Null));
                    }
                    else
                    {
                        MessageDispatcher.Instance.DispatchMsg(-1, targetPlayer.m_player.ID(), FSMMessageType.FollowPlayerToDest);
                    }

                    if (oriData.hasEnemy)
                    {
                        HideNonNpcAndPolice();
                        MissionKillEnemyOriData missionKillEnemyOriData = MissionKillEnemyLoader.GetMissionKillEnemyOriData(oriData.kill_enemy_id);
                        // Enemies spawn only if their kill-enemy data is set in the loaded scene.
                        if (missionKillEnemyOriData.gameScene == GameSceneCtrl.GetCurrentScene())
                        {
                            if (EnemyPosCtrl.GetInstance() != null) EnemyPosCtrl.GetInstance().ClearHasEnemy();
                            StartCoroutine(GenerateEnemyModel(missionKillEnemyOriData.enemyTypes, missionKillEnemyOriData.enemy_IDs, missionKillEnemyOriData.scenePosType));
                        }
                    }


                    // The receiving NPC and its effect go at the bring-back position, not at the
                    // mission's receive position.
                    if (oriData.gameScene == GameSceneCtrl.GetCurrentScene())
                    {
                        Transform pos = ScenePosCtrl.GetInstance().GetScenePos(oriData.scenePosType);
                        if (pos == null) break;
                        StartCoroutine(GenerateMissionPerson(missionData.mission_animal_ID, oriData.scenePosType, true, missionData.ID, missionData.isMissionMain ? MissionNpcType.MainMissionNPC : MissionNpcType.BranchMissionNPC, NonTaskNpcLoader.GetNPCenemyOriData(missionData.mission_animal_ID).animalType));

                        if (missionData.isMissionMain)
                        {
                            GunParticalEffectsCtrl.GetInstance().PlayEffect(Effects.MissionMainEffect, new EffectParam(pos.position, Vector3.zero, -1, null, oriData.scenePosType, true), new ColliderMissionParam(MissionUnlockType.Main, missionData.ID));
                            missionMainEffect.Add(GameDataSave.MissionMainID, oriData.scenePosType);
                        }
                        else
                        {
                            GunParticalEffectsCtrl.GetInstance().PlayEffect(Effects.MissionBranchEffect, new EffectParam(pos.position, Vector3.zero, -1, null, oriData.scenePosType, true), new ColliderMissionParam(MissionUnlockType.Branch, missionData.ID));
                            missionBranchEffect.Add(missionData.ID, oriData.scenePosType);
                        }
                    }

                    // The bring-NPC-back message is sent even when the target scene is another
                    // one.
                    MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_MissionEntity.ID(), FSMMessageType.Mission_BringNpcBack);
                    break;
                }
            case MissionType.FindBooty:
                {
                    // Non-task boxes are removed before the mission's collectable is placed.
                    DestroyAllNonTaskBox();
                    SavePlayerState();
                    MissionFindGoodsOriData missionFindGoodsOriData = MissionFindGoodsLoader.GetMissionFindGoodsOriData(missionData.mission_IDs[GameDataSave.MissionTypeCurrentIndex]);
                    if (missionFindGoodsOriData.gameScene == GameSceneCtrl.GetCurrentScene())
                    {
                        CollectableOriData oriData = CollectableLoader.GetCollectableOriData(missionFindGoodsOriData.goods_ID);
                        GenerateCollectableBottle(oriData);
                        // The collectable's ID becomes the mission entity's target.
                        GameCtrl.GetInstance().m_MissionEntity.SetTargetID(oriData.ID);
                        if (missionFindGoodsOriData.hasEnemy)
                        {
                            HideNonNpcAndPolice();
                            if (EnemyPosCtrl.GetInstance() != null) EnemyPosCtrl.GetInstance().ClearHasEnemy();
                            MissionKillEnemyOriData missionKillEnemyOriData = MissionKillEnemyLoader.GetMissionKillEnemyOriData(missionFindGoodsOriData.kill_enemy_id);
                            StartCoroutine(GenerateEnemyModel(missionKillEnemyOriData.enemyTypes, missionKillEnemyOriData.enemy_IDs, missionKillEnemyOriData.scenePosType));
                        }
                        MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_MissionEntity.ID(), FSMMessageType.Mission_FindGoods);
                    }
                    else
                    {
                        NavToMissionScene(missionFindGoodsOriData.gameScene);
                    }
                    break;
                }
            case MissionType.KillAllPeople:
                {
                    SavePlayerState();
                    MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_MissionEntity.ID(), FSMMessageType.Mission_KillAllPeople);
                    // Each permanent ambient NPC is turned into an enemy. Its collider region and
                    // the layer of every object in its hierarchy are changed, and it gets a
                    // minimap marker and a blood bar set to its current and maximum blood.
                    for (int i = 0; i < nonTaskPerNpcPlayers.Count; ++i)
                    {
                        GameRegion.SetColliderRegion(nonTaskPerNpcPlayers[i].m_player.m_dPlayerBaseData.m_dProperty.modelType, nonTaskPerNpcPlayers[i]);
                        // GetComponentsInChildren includes the root itself. The layer is set on
                        // each object because a Unity layer is not passed down to children.
                        Transform[] childs = nonTaskPerNpcPlayers[i].transform.GetComponentsInChildren<Transform>();
                        for (int j = 0; j < childs.Length; j++)
                        {
                            childs[j].gameObject.layer = GameCtrl.EnemyLayer; //需要将所有组件重新设置Layer
                        }


                        UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.GenerateMiniMapHints(new MiniMapHintsParam(MiniMapHintsType.EnemyPos, nonTaskPerNpcPlayers[i].Root));
                        UI_Manage.GetInstance().uiPlayingUIBloods.GenerateEnemyBlood(nonTaskPerNpcPlayers[i].Neck);
                        UI_Manage.GetInstance().uiPlayingUIBloods.SetCurrentBlood(nonTaskPerNpcPlayers[i].Neck, nonTaskPerNpcPlayers[i].m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood, nonTaskPerNpcPlayers[i].m_player.m_dPlayerBaseData.m_dProperty.m_dMaxBlood);
                    }

                    // Non-permanent ambient NPCs only get a minimap enemy marker.
                    for (int i = 0; i < nonTaskNonPerNpcPlayers.Count; ++i)
                    {
                        UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.GenerateMiniMapHints(new MiniMapHintsParam(MiniMapHintsType.EnemyPos, nonTaskNonPerNpcPlayers[i].Root));
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// After waitTime seconds, moves the step index forward and parses that step, which may
    /// schedule the following kill step in turn.
    /// </summary>
    public IEnumerator WaitToParseNextMission(int nextIndex)
    {
        yield return new WaitForSeconds(waitTime);
        GameDataSave.MissionTypeCurrentIndex = nextIndex;
        ParseMission(true);
    }
    /// <summary>
    /// On a first start the hint is stored for GameSceneAfterLoad to show once the scene is ready;
    /// otherwise it plays at once.
    /// </summary>
    private void DealHints(bool _isFirstStart,string _words,float _showTime)
    {
        if(_isFirstStart)
        {
            ShouldShowHints = true;
            ShowWords = _words;
            ShowTime = _showTime;
        }
        else
        {
            UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(_words, _showTime);
        }
    }

    /// <summary>
    /// Plays a hint deferred by DealHints at most once, since the flag is cleared before playing.
    /// </summary>
    public void GameSceneAfterLoad()
    {
        if (ShouldShowHints)
        {
            ShouldShowHints = false;
            UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(ShowWords, ShowTime);
        }
    }
}
