/*
 * Holds one mission's state and drives it through a state machine. MissionEntityData groups the
 * machine, two timers, the current sub-state for each mission type, the targets and a list of live
 * enemies. MissionEntity builds that data, starts the machine in a global state and an initial
 * state, and passes each update and message on to it. Other code sets targets through the setters,
 * adds and removes enemies, and asks how many remain by model type. BackToFindHorse steps mission
 * progress back one type, and GenerateNewHorse swaps the player's horse for a new clone built from
 * mission data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MissionEntityData
{
    /// <summary>
    /// Left null here; the MissionEntity constructor creates it and sets its states, because the
    /// machine needs the entity as its owner.
    /// </summary>
    public StateMachine<MissionEntity> m_pStateMachine;
    public FlexibleTimeRegulator m_tTimeRegulator;
    public FlexibleTimeRegulatorFirstTime m_tFirstTimeRegulator;

    /// <summary>
    /// One current sub-state field per mission type, each typed by a state enum nested in
    /// MissionStates.
    /// </summary>
    public MissionStates.RunToDestinationStates m_sCurRunToDestState;
    public MissionStates.RunToSceneStates m_sCurRunToSceneState;
    public MissionStates.FindHorseStates m_sCurFindHorseState;
    public MissionStates.BringHorseBackStates m_sCurBringHorseBack;
	public MissionStates.BringBootyBackStates m_sCurBringBootyBack;
    public MissionStates.KillEnemyStates m_sCurKillEnemyState;
	public MissionStates.SmallGameStates m_sCurSmallGameState;
    public MissionStates.SaveNpcStates m_sCurSaveNpcStates; //救人任务状态
    public MissionStates.BringNpcBackStates m_sCurBringNpcBack; //接回人任务状态
    public MissionStates.FindGoodsStates m_sCurFindGoodsStates;//寻找东西任务状态
    public MissionStates.KillAllPeopleStates m_sCurKillAllPeopleState;//杀光所有人
    public bool m_bTag;
    public bool FinishedTouchHorse;
    public bool FinishedGetOffHorse;
    /// <summary>
    /// Created in the constructor, so ContainEnemy, ContainZombies, ContainOgre and both
    /// GetEnemyLeft overloads can read it without a null check.
    /// </summary>
    public List<PlayerBase> enemyList;
    public List<int> m_dDropThingsList = new List<int>();


    public GameScenes m_dTargetScene;

    public Vector3 m_dTargetPos;

    public Player m_dTargetPlayer;//目标

    public Player m_dMissionPlayer;//执行任务者

    public GameObject m_dTargetGameObject;
    public int m_dTargetID;//目标ID

    /// <summary>
    /// Creates both timers and the enemy list up front, so none of the entity's helpers finds them
    /// null.
    /// </summary>
    public MissionEntityData()
    {
        m_tTimeRegulator = new FlexibleTimeRegulator();
        m_tFirstTimeRegulator = new FlexibleTimeRegulatorFirstTime();
        enemyList = new List<PlayerBase>();
    }
}

public class MissionEntity : BaseEntity
{
    public MissionEntityData m_dMissiondata;
    public MissionCtrl missionCtrl;
    /// <summary>
    /// Builds the data first because the state machine is stored inside it. The machine then gets
    /// the global state before the initial current state.
    /// </summary>
    public MissionEntity(MissionCtrl _missionCtrl)
    {
        m_dMissiondata = new MissionEntityData();
        missionCtrl = _missionCtrl;
        m_dMissiondata.m_pStateMachine = new StateMachine<MissionEntity>(this);
        m_dMissiondata.m_pStateMachine.SetGlobalState(MissionStates.GlobalPlayerState.Instance);
        m_dMissiondata.m_pStateMachine.SetCurrentState(MissionStates.InitialState.Instance);
    }

    /// <summary>
    /// Advances the mission state machine by one update. It does nothing while the machine is null.
    /// </summary>
    public void MyUpdate()
    {
        if (m_dMissiondata.m_pStateMachine != null)
        {
            m_dMissiondata.m_pStateMachine.Update();
        }
    }

    public override bool HandleMessage(Telegram msg)
    {
        // Message handling is left entirely to the state machine, and its result is returned as
        // is.
        return m_dMissiondata.m_pStateMachine.HandleMessage(msg);
    }

    public StateMachine<MissionEntity> GetFSM()
    {
        return m_dMissiondata.m_pStateMachine;
    }

    public void SetTargetScene(GameScenes scene)
    {
        m_dMissiondata.m_dTargetScene = scene;
    }

    public void SetTargetPos(Vector3 pos)
    {
        m_dMissiondata.m_dTargetPos = pos;
    }

    public void SetTargetPlayer(Player player)
    {
        m_dMissiondata.m_dTargetPlayer = player;
    }

    public Player GetTargetPlayer()
    {
        return m_dMissiondata.m_dTargetPlayer;
    }

    public void SetTargetGameObject(GameObject target)
    {
        m_dMissiondata.m_dTargetGameObject = target;
    }

    public GameObject GetTargetGameObject()
    {
        return m_dMissiondata.m_dTargetGameObject;
    }

    public void SetTargetID(int ID)
    {
        m_dMissiondata.m_dTargetID = ID;
    }

    public int GetTargetID()
    {
        return m_dMissiondata.m_dTargetID;
    }

    public void SetMissionPlayer(Player missionPlayer)
    {
        m_dMissiondata.m_dMissionPlayer = missionPlayer;
    }

    public bool ContainEnemy(PlayerBase playerBase)
    {
        // List.Contains matches by PlayerBase's equality. Because AddEnemy allows duplicates, this
        // stays true until every copy is deleted.
        return m_dMissiondata.enemyList.Contains(playerBase);
    }

    public bool ContainZombies()
    {
        // Returns true at the first enemy with the Zombies model type. An empty list gives false.
        for (int i = 0; i < m_dMissiondata.enemyList.Count;i++ )
        {
            if (m_dMissiondata.enemyList[i].m_dPlayerBaseData.m_dProperty.modelType == ModelBonesType.Zombies)
            {
                return true;
            }
        }
        return false;
    }

	public bool ContainOgre()
	{
        for (int i = 0; i < m_dMissiondata.enemyList.Count; i++)
		{
            // Ogre and OgreBoss both count as ogres.
            if (m_dMissiondata.enemyList[i].m_dPlayerBaseData.m_dProperty.modelType == ModelBonesType.Ogre)
			{
				return true;
            }
            else if (m_dMissiondata.enemyList[i].m_dPlayerBaseData.m_dProperty.modelType == ModelBonesType.OgreBoss)
            {
				return true;
			}
        }
		return false;
	}

    public void AddEnemy(PlayerBase playerBase)
    {
        // No duplicate check. The same enemy added twice is counted twice by GetEnemyLeft.
        m_dMissiondata.enemyList.Add(playerBase);
    }

    public void DeleteEnemy(PlayerBase playerBase)
    {
        // List.Remove deletes only the first matching entry and does nothing if the enemy is not
        // in the list.
        m_dMissiondata.enemyList.Remove(playerBase);
    }

    public int GetEnemyLeft()
    {
        return m_dMissiondata.enemyList.Count;
    }

    /// <summary>
    /// Counts enemies whose model type matches exactly. For example, the list [Ogre, OgreBoss,
    /// Ogre] gives 2 for Ogre and 1 for OgreBoss.
    /// </summary>
    public int GetEnemyLeft(ModelBonesType modelBoneType)
    {
        int countNum = 0;
        for (int i = 0; i < m_dMissiondata.enemyList.Count; ++i)
        {
            if (m_dMissiondata.enemyList[i].m_dPlayerBaseData.m_dProperty.modelType == modelBoneType)
            {
                countNum++;
            }
        }

        return countNum;
    }

    /// <summary>
    /// Hints only when the player is not on a horse, which is the negation of GetIsOnHorse.
    /// </summary>
    public bool ShouldHintRideHorse()
    {
        if (GameCtrl.GetInstance().GetIsOnHorse())
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    public void BackToFindHorse()
    {
        UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.DestroyHint(MiniMapHintsType.ArrivePos);
        MiniMapCtrl.Instance.ClearPath();
        // Steps the saved mission-type index back by one, so progress returns to the previous
        // type. The message is then addressed from this entity to itself.
        GameDataSave.MissionTypeCurrentIndex -= 1;
        MessageDispatcher.Instance.DispatchMsg(ID(), ID(), FSMMessageType.Mission_FindHorse);
    }

    public void GenerateNewHorse(Player myHorse)
    {
        // Hides the current horse before a clone takes its place. The clone is made from this
        // hidden object.
        myHorse.SetActive(false);
        int missionMainID = 0;
        MissionBaseOriData missionBaseOriData = null;
        // Main or branch mission data is chosen by ReceivedCurMissionMain, and the same ID
        // variable holds whichever ID was read.
        if (GameDataSave.ReceivedCurMissionMain)
        {
            missionMainID = GameDataSave.ReadMissionMainID();
            missionBaseOriData = MissionMainLoader.GetMissionOriData(missionMainID);
        }
        else
        {
            missionMainID = GameDataSave.ReadMissionBranchID();
            missionBaseOriData = MissionBranchLoader.GetMissionBranchOriData(missionMainID);
        }
        // Finds the first FindHorse entry. For example, missionTypes [RunToScene, FindHorse] gives
        // index 1. With no FindHorse entry, index stays 0 and the first mission entry is used.
        int index = 0;
        for (int i = 0; i < missionBaseOriData.mission_IDs.Count; i++)
        {
            if (missionBaseOriData.missionTypes[i] == MissionType.FindHorse)
            {
                index = i;
                break;
            }
        }
        MissionFindGoodsOriData missionFindGoodsOriData = MissionFindGoodsLoader.GetMissionFindGoodsOriData(missionBaseOriData.mission_IDs[index]);
        AnimalOriData data = AnimalLoader.GetAnimalOriData(missionFindGoodsOriData.goods_ID);
        // The clone is reactivated recursively because its source was just hidden. It is parented
        // under a new "Horse" object at zero local offset and rotation.
        GameObject horseGoPrefab = (GameObject.Instantiate(myHorse.Root.gameObject) as GameObject);
        horseGoPrefab.SetActiveRecursively(true);
        GameObject horseGo = new GameObject();
        horseGo.name = "Horse";
        horseGoPrefab.transform.parent = horseGo.transform;
        horseGoPrefab.transform.localPosition = Vector3.zero;
        horseGoPrefab.transform.localRotation = Quaternion.identity;
        Player player = MissionCtrl.GetInstance().AddAnimalComponent(horseGo, horseGoPrefab, data, ScenePosType.Null);
        // Makes the clone's head and body colliders solid rather than triggers.
        player.headBoxCollider.isTrigger = false;
        player.bodyBoxCollider.isTrigger = false;
        // Moves the clone to the old horse's position and yaw with the navmesh agent off, then
        // turns the agent back on. Enemy placement uses the same order.
        player.SetNavMesEnable(false);
        player.SetPosition(myHorse.GetPosition());
        player.SetRotation(myHorse.GetRotation().eulerAngles.y);
        player.SetNavMesEnable(true);
        // Sends Idle from sender -1 to the new horse, then links it as the mission player's horse
        // and registers it with the enemy factory.
        MessageDispatcher.Instance.DispatchMsg(-1, player.m_player.ID(), FSMMessageType.Idle);
        m_dMissiondata.m_dMissionPlayer.m_player.m_dMyHorseOrPlayer = player;
		GameCtrl.GetInstance().m_pEnemyFactory.RegisterPlayerBase(player.m_player);
		myHorse.gameObject.layer = GameCtrl.MyHorseLayer;

        // Restyles the hidden original with the material config for the saved horse_ID, then
        // applies that horse's parameters.
        MyPlayerRealtimeData temData = MyPlayerLoader.GetMyPlayerRealtimeData();
        HorseOriData horseData = HorseLoader.GetHorseOriDataID(temData.horse_ID);
        string config = CharacterGenerate.GetHorseConfig(horseData.src_index);
        GameCtrl.GetInstance().m_pCharacterGenerate.ChangeHorseMaterial(myHorse.Root.gameObject, config);
        GameCtrl.GetInstance().SetHorseParam(temData.horse_ID);
    }
}
