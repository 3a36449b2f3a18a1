/*
 * Tears down, retries and replays missions, and spawns the characters and pickups that fill a
 * scene around them. MissionFailedClear undoes each mission type's world state, then resets the
 * GameDataSave mission flags. RetryMission wraps that cleanup so the flags survive and play
 * restarts at an earlier stage. Spawning goes through GenerateGameObject, which builds a new
 * character and publishes its Player on the shared gameCtrl.m_pEnermyGC.m_dEnmeyGameObjec. Each
 * caller reads that field right after its yield and passes the object to AddEnemyComponent for
 * colliders, AI config, sound and AI components. The lists nonTaskPerNpcPlayers,
 * nonTaskNonPerNpcPlayers, noneMissionAnimalPlayers and policePlayers record what was spawned, and
 * KilledAI takes the dead out of them.
 */
using UnityEngine; 
using System.Collections; 
using System.Collections.Generic;
using Mission;
 
public partial class MissionCtrl : MonoInstance<MissionCtrl>
{
    /// <summary>
    /// Undoes the current stage's world state according to its mission type, then recomputes
    /// MissionMainID, clears both "received mission" flags, sends Mission_Idle and refreshes the
    /// mission UI and navigation. Because the flags end up false, a caller that wants to keep the
    /// mission (RetryMission) must save them before calling and restore them after.
    /// </summary>
    public void MissionFailedClear()
    {
        RecoverNonNpcAndPolice();
        MissionBaseOriData missionBaseOriData = null;
        // The ref argument is filled with the mission's base row, which the FindHorse case uses to
        // look up the stage's mission ID at MissionTypeCurrentIndex.
        MissionType missionType = GetCurMissionType(ref missionBaseOriData);
        switch (missionType)
        {
            case MissionType.ArriveDes:
                UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.DestroyHint(MiniMapHintsType.ArrivePos);
                MiniMapCtrl.Instance.ClearPath();   
                GunParticalEffectsCtrl.GetInstance().DeleteEffect(Effects.DestinationEffect);

                // The mini-game controller may not exist in every scene, so the horse-ride effect
                // is only re-enabled when it does.
                if (MiniGameCtrl.GetInstance() != null)
                {
                    MiniGameCtrl.GetInstance().EnableEffect(Effects.HorseRideEffect);
                }

                break;
            case MissionType.ArriveScene:
                UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.DestroyHint(MiniMapHintsType.ArrivePos);
                MiniMapCtrl.Instance.ClearPath();   
                break;
            case MissionType.KillEnemy:
                UI_Manage.GetInstance().uiPlayingUICreator.DisableMissitonTimeRegulator();
                // Each enemy and, if it has one, its mount are passed to ClearEnemy, which removes
                // the blood bar and minimap hint and hands the Player to the enemy collector.
                List<PlayerBase> playersBase = GameCtrl.GetInstance().m_MissionEntity.m_dMissiondata.enemyList;
                for (int i = 0; i < playersBase.Count; i++)
                {
                    ClearEnemy(playersBase[i].m_dPlayer);
                    if (playersBase[i].m_dPlayer.m_player.m_dMyHorseOrPlayer != null)
                    {
                        ClearEnemy(playersBase[i].m_dPlayer.m_player.m_dMyHorseOrPlayer);
                    }
                }

                // The list is emptied after the loop so no later code walks Players that were just
                // handed to the collector.
                GameCtrl.GetInstance().m_MissionEntity.m_dMissiondata.enemyList.Clear();
                for (int i = 0; i < dropItems.Count; i++)
                {
                    // Entries may already have been destroyed, for example when picked up, and
                    // Unity's null check is true for destroyed objects, so only live items are
                    // destroyed.
                    if (dropItems[i] != null)
                    {
                        Destroy(dropItems[i]);
                    }
                }

                UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.DestroyHint(MiniMapHintsType.DropItem);
                dropItems.Clear();
                GameCtrl.GetInstance().m_MissionEntity.m_dMissiondata.m_dDropThingsList.Clear();
                // Stops a pending WaitToParseNextMission coroutine started by that name, so a next
                // stage is not parsed after the failure.
                StopCoroutine("WaitToParseNextMission");
                break;
            case MissionType.SmallGame:
                m_dMissionData.ClearSmallGame();

                if (MiniGameCtrl.GetInstance() != null)
                {
                    MiniGameCtrl.GetInstance().EnableEffect(Effects.HorseRideEffect);
                }

                break;
            case MissionType.FindHorse:
                // The target is the player's own horse: its material and parameters are rebuilt
                // from the saved horse_ID in the player's realtime data.
                if (GameCtrl.GetInstance().m_MissionEntity.GetTargetPlayer() == gameCtrl.m_pCtrlPlayer.myHorse)
                {
                    MyPlayerRealtimeData playerRealtimeData = MyPlayerLoader.GetMyPlayerRealtimeData();
                    HorseOriData horseOriData = HorseLoader.GetHorseOriDataID(playerRealtimeData.horse_ID);
                    gameCtrl.m_pCharacterGenerate.ChangeHorseMaterial(GameCtrl.GetInstance().myHorse.Root.gameObject, CharacterGenerate.GetHorseConfig(horseOriData.src_index), null);
                    gameCtrl.SetHorseParam(playerRealtimeData.horse_ID);

                    UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.DestroyHint(MiniMapHintsType.ArrivePos);
                    MiniMapCtrl.Instance.ClearPath();   
                    MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_pCtrlPlayer.ID(), FSMMessageType.Mission_Giveuped);

                    // Needs MissionTypeCurrentIndex to be a valid index into mission_IDs. The
                    // dismount, animation reset and camera change only run when the find-goods
                    // row's scene is the scene being played.
                    if(MissionFindGoodsLoader.GetMissionFindGoodsOriData(missionBaseOriData.mission_IDs[GameDataSave.MissionTypeCurrentIndex]).gameScene == GameSceneCtrl.GetCurrentScene())
                    {
                        MyCtrlPlayer myCtrlPlayer = GameCtrl.GetInstance().m_pCtrlPlayer;
                        myCtrlPlayer.SetPlayerOffHorse();
                        GameCtrl.GetInstance().SetIsOnHorse(false);      
                        myCtrlPlayer.ctrlPlayer.MountGunToFoot();     
                        myCtrlPlayer.ctrlPlayer.animationCtrl.StopAnimationLayer1();
                        myCtrlPlayer.ctrlPlayer.animationCtrl.PlayAnimation(1, 0, AnimationType.Idle_01, true);
                        myCtrlPlayer.ctrlPlayer.SetCurrentMoveStates(CommonMoveStates.MoveType.RockCtrl);
                        myCtrlPlayer.myHorse.animationCtrl.StopAnimationLayer1();
                        GameCtrl.GetInstance().cameraCtrl.SetTarget(CameraTBOrbitPos.RunWithoutHorse); 
                    }
                }
                else
                {    
                    // Any other target is a spawned character, so it is removed like an enemy.
                    ClearEnemy(GameCtrl.GetInstance().m_MissionEntity.GetTargetPlayer());
                }

                break;
            case MissionType.RideHorseBack:
                // Same horse restore as FindHorse, without the dismount.
                MyPlayerRealtimeData myPlayerRealtimeData = MyPlayerLoader.GetMyPlayerRealtimeData();
                HorseOriData horseOriData1 = HorseLoader.GetHorseOriDataID(myPlayerRealtimeData.horse_ID);
                gameCtrl.m_pCharacterGenerate.ChangeHorseMaterial(GameCtrl.GetInstance().myHorse.Root.gameObject, CharacterGenerate.GetHorseConfig(horseOriData1.src_index), null);
                gameCtrl.SetHorseParam(myPlayerRealtimeData.horse_ID);

                UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.DestroyHint(MiniMapHintsType.ArrivePos);
                MiniMapCtrl.Instance.ClearPath();
                MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_pCtrlPlayer.ID(), FSMMessageType.Mission_Giveuped);
                break;
            case MissionType.BringBootyBack:
                UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.DestroyHint(MiniMapHintsType.ArrivePos);
                MiniMapCtrl.Instance.ClearPath();
                break;
            case MissionType.FindNpc:
            case MissionType.BringNpcBack:
                // Stopped first, so the next stage cannot be parsed while the NPCs below are being
                // removed.
                StopCoroutine("WaitToParseNextMission");
                UI_Manage.GetInstance().uiPlayingUICreator.DisableMissitonTimeRegulator();
                List<PlayerBase> playerNpcBases = GameCtrl.GetInstance().m_MissionEntity.m_dMissiondata.enemyList;
                for (int i = 0; i < playerNpcBases.Count; i++)
                {
                    ClearEnemy(playerNpcBases[i].m_dPlayer);
                    if (playerNpcBases[i].m_dPlayer.m_player.m_dMyHorseOrPlayer != null)
                    {
                        ClearEnemy(playerNpcBases[i].m_dPlayer.m_player.m_dMyHorseOrPlayer);
                    }
                }

                GameCtrl.GetInstance().m_MissionEntity.m_dMissiondata.enemyList.Clear();
                for (int i = 0; i < dropItems.Count; i++)
                {
                    if (dropItems[i] != null)
                    {
                        Destroy(dropItems[i]);
                    }
                }

                dropItems.Clear();

                MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_MissionEntity.ID(), FSMMessageType.Mission_Giveuped);
                // The mission target is cleared and then set to null, so a later GetTargetPlayer
                // no longer returns the removed Player.
                ClearEnemy(GameCtrl.GetInstance().m_MissionEntity.GetTargetPlayer());
                GameCtrl.GetInstance().m_MissionEntity.SetTargetPlayer(null);
                UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.DestroyHint(MiniMapHintsType.ArrivePos);
                MiniMapCtrl.Instance.ClearPath();
                break;
            case MissionType.FindGoods:
                // Resetting the counter makes a retried FindGoods stage start from zero goods
                // found.
                m_dMissionData.FoundGoodsNum = 0;
                StopCoroutine("WaitToParseNextMission");
                UI_Manage.GetInstance().uiPlayingUICreator.DisableMissitonTimeRegulator();
                List<PlayerBase> playersFindCollectableBase = GameCtrl.GetInstance().m_MissionEntity.m_dMissiondata.enemyList;
                for (int i = 0; i < playersFindCollectableBase.Count; i++)
                {
                    // Unlike KillEnemy, only the listed Players are cleared here, not their
                    // mounts.
                    ClearEnemy(playersFindCollectableBase[i].m_dPlayer);
                }

                GameCtrl.GetInstance().m_MissionEntity.m_dMissiondata.enemyList.Clear();

                MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_MissionEntity.ID(), FSMMessageType.Mission_Giveuped);

                GameObject colliderCollectableObj = GameCtrl.GetInstance().m_MissionEntity.GetTargetGameObject();
                if (colliderCollectableObj != null)
                {
                    // The hint is removed by the bottle's transform before the bottle is
                    // destroyed, so the right ArrivePos hint is matched.
                    UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.DestroyHint(MiniMapHintsType.ArrivePos, colliderCollectableObj.transform);
                    Destroy(colliderCollectableObj);
                    GameCtrl.GetInstance().m_MissionEntity.SetTargetGameObject(null);
                }

                MiniMapCtrl.Instance.ClearPath();
                break;
            case MissionType.KillAllPeople:
                // Permanent NPCs are kept in the scene. They only lose their blood bar, hint and
                // head and body colliders, and their whole hierarchy goes back to
                // GameCtrl.DefaultLayer.
                for (int i = 0; i < nonTaskPerNpcPlayers.Count; i++)
                {
                    UI_Manage.GetInstance().uiPlayingUIBloods.DestroyBloodPrefab(nonTaskPerNpcPlayers[i].Neck);
                    UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.DestroyHint(MiniMapHintsType.EnemyPos,  nonTaskPerNpcPlayers[i].Root,false);

                    if (nonTaskPerNpcPlayers[i].headBoxCollider != null)
                    {
                        Destroy(nonTaskPerNpcPlayers[i].headBoxCollider);
                        nonTaskPerNpcPlayers[i].headBoxCollider = null;
                    }
                    if (nonTaskPerNpcPlayers[i].bodyBoxCollider != null)
                    {
                        Destroy(nonTaskPerNpcPlayers[i].bodyBoxCollider);
                        nonTaskPerNpcPlayers[i].bodyBoxCollider = null;
                    }

                    Transform[] transforms = nonTaskPerNpcPlayers[i].transform.GetComponentsInChildren<Transform>();
                    for (int j = 0; j < transforms.Length; j++)
                    {
                        transforms[j].gameObject.layer = GameCtrl.DefaultLayer;
                    }
                }
                // Non-permanent NPCs only lose their blood bar and minimap hint.
                for (int i = 0; i < nonTaskNonPerNpcPlayers.Count; i++)
                {
                    UI_Manage.GetInstance().uiPlayingUIBloods.DestroyBloodPrefab(nonTaskNonPerNpcPlayers[i].Neck);
                    UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.DestroyHint(MiniMapHintsType.EnemyPos, nonTaskNonPerNpcPlayers[i].Root,false);
                }
                break; 
        }

        if (GameDataSave.ReceivedCurMissionMain)
        {
            // Walks the main-mission kinds in list order and sets MissionMainID to one past the
            // last finished entry. Example: kinds [A, B, C] with A and B finished give 2.
            List<int> missionMainIDs = MissionMainLoader.GetMissionKindIDs();
            for (int i = 0; i < missionMainIDs.Count; i++)
            {
                if (MissionMainLoader.GetMissionMainRealData(missionMainIDs[i]).hasFinished)
                {
                    GameDataSave.MissionMainID = i + 1;
                }
            }
        } 

        StopCoroutine("FinishMission");
        // Caps the ID at the last index. Example: 3 kinds, all finished, give 3 above, capped to
        // 2.
        GameDataSave.MissionMainID = Mathf.Min(GameDataSave.MissionMainID,
                                        MissionMainLoader.GetMissionKindIDs().Count - 1);

        GameDataSave.ReceivedCurMissionMain = false;
        GameDataSave.ReceivedCurMissionBranch = false;

        // Puts the mission entity's state machine back to idle once all per-type cleanup is done.
        MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_MissionEntity.ID(), FSMMessageType.Mission_Idle);

        UI_Manage.GetInstance().uiPlayingUICreator.UpdateMissionDescribeState();
        CheckMissionMainNav();
    }
 
    /// <summary>
    /// Restarts the current mission from a stage chosen by its type. The flags and IDs are captured
    /// first because MissionFailedClear resets them, and they are written back before ParseMission
    /// rebuilds the stage.
    /// </summary>
    public void RetryMission()
    {   
        // 重置前的标志与 ID 先存下，MissionFailedClear 会清掉它们。
        bool isMain = GameDataSave.ReceivedCurMissionMain;                //重置前的属性
        bool isBranch = GameDataSave.ReceivedCurMissionBranch;
        int  mainID = GameDataSave.MissionMainID;  
        int  branchID = GameDataSave.MissionBranchID;  
 
        if(isMain)
        {
            // Reports a retry event tagged with the main or branch mission ID.
            AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.main_quest_retry, mainID);
        }
        else
        {
            AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.side_quest_retry, branchID);
        }

        MissionBaseOriData baseMissionData = null;
        MissionType missionType = GetCurMissionType(ref baseMissionData);
        // Clamps an index that has run past the last stage. Example: 3 types with index 3 become
        // index 2.
        if (baseMissionData != null && GameDataSave.MissionTypeCurrentIndex >= baseMissionData.missionTypes.Count)
        {
            GameDataSave.MissionTypeCurrentIndex = baseMissionData.missionTypes.Count - 1;
        }

        // Read again so the switch uses the type at the clamped index.
        missionType = GetCurMissionType(ref baseMissionData);

        // Defaults to the current stage. Types not listed in the switch restart where they failed.
        int TOSetIndex = GameDataSave.MissionTypeCurrentIndex;
        switch (missionType)
        {
            case MissionType.KillEnemy:
                // Walks back to the nearest earlier stage that is not KillEnemy. Example: types
                // [ArriveDes, KillEnemy, KillEnemy] at index 2 check 2, then 1, stop at 0 and set
                // 0. If every stage back to 0 is KillEnemy, the check for i == 0 sets 0.
                for (int i = GameDataSave.MissionTypeCurrentIndex; i >= 0; i--)
                {
                    if (baseMissionData.missionTypes[i] != MissionType.KillEnemy)
                    {
                        TOSetIndex = i;
                        break;
                    }
                    if (i == 0)
                    {
                        TOSetIndex = 0;
                    }
                }

                // Resets the knife-kill count so the retried fight counts from zero.
                m_dMissionSpecialData.KnifeKillEnmiesNum = 0;
                break;
            case MissionType.SmallGame:
                TOSetIndex = 0;
                break;
            case MissionType.FindHorse:
                TOSetIndex = 0;
                break;
            case MissionType.RideHorseBack:
                TOSetIndex = 0;
                break;
            case MissionType.BringNpcBack:
                // Steps back two stages, never below 0. Example: index 4 gives 2, and index 1
                // gives 0.
                TOSetIndex = Mathf.Max(0, GameDataSave.MissionTypeCurrentIndex - 2);
                break;
        }
        
        // Runs while MissionTypeCurrentIndex still points at the failed stage, so the cleanup
        // matches it. The new index is only written afterwards.
        MissionFailedClear();

        GameDataSave.ReceivedCurMissionMain = isMain;//还原重置前的标志
        GameDataSave.ReceivedCurMissionBranch = isBranch;
        GameDataSave.MissionTypeCurrentIndex = TOSetIndex;    //重置index ，到合适的阶段。
        GameDataSave.MissionMainID = mainID;
        GameDataSave.MissionBranchID = branchID;
        // Restores health and ammo to at least what SavePlayerState recorded before ParseMission
        // starts the stage again.
        RecoverPlayerState();

        ParseMission(false);
    }
 
    /// <summary>
    /// Records which main or branch mission to replay in GameDataSave, then tells the game-control
    /// state machine to prepare the replay and refreshes main-mission navigation.
    /// </summary>
    public void ReplayMission(MissionUnlockType missionType, int ID)
    {
        GameDataSave.ShouldReplayMission = true;
        GameDataSave.IsReplayMissionMain = missionType == MissionUnlockType.Main ? true : false;
        GameDataSave.ReplayMissionID = ID;

        MessageDispatcher.Instance.DispatchMsg(-1,
                                  GameCtrl.GetInstance().gameCtrlEntity.ID(), FSMMessageType.GameReady2ReplayMission);
        CheckMissionMainNav();
        
        if (GameDataSave.IsReplayMissionMain)
        {
            AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.main_quest_replay, GameDataSave.ReplayMissionID);
        }
        else
        {
            AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.side_quest_replay, GameDataSave.ReplayMissionID);
        }
    }
 
    /// <summary>
    /// Null input is ignored. Otherwise the Player loses its blood bar and enemy hint and is handed
    /// to the enemy collector.
    /// </summary>
    public void ClearEnemy(Player player)
    {
        if (player == null)
        {
            return;
        }

        UI_Manage.GetInstance().uiPlayingUIBloods.DestroyBloodPrefab(player.Neck);

        UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.DestroyHint(MiniMapHintsType.EnemyPos, player.Root,false);

        GameCtrl.GetInstance().m_pEnermyGC.EnemyGC(player); 
    }
 
    public static bool IsInMission()
    {
        // True while either a branch or a main mission has been received.
        return (GameDataSave.ReceivedCurMissionBranch || GameDataSave.ReceivedCurMissionMain);
    }

    /// <summary>
    /// True only for a KillAllPeople stage in NoviceVillage. KilledAI uses it to count kills, and
    /// GeneratePolice uses it to stay quiet.
    /// </summary>
    public bool IsInMissionKillAllPeople()
    {
        MissionBaseOriData curMissionData = null;
        MissionType missionType = GetCurMissionType(ref curMissionData);
        if (missionType == MissionType.KillAllPeople && GameSceneCtrl.GetCurrentScene() == GameScenes.NoviceVillage)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Snapshots health and the three ammo counts, which RecoverPlayerState later uses as a floor.
    /// </summary>
    public static void SavePlayerState()
    {
        GameDataSave.MissionSaveBlood = MyPlayerLoader.GetMyPlayerRealtimeData().current_blood;
        GameDataSave.MissionSavePistolBullet = GameDataSave.PistolBullet;
        GameDataSave.MissionSaveRilfeBullet = GameDataSave.RilfeBullet;
        GameDataSave.MissionSaveShotgunBullet = GameDataSave.ShotgunBullet;
    }

    public static void RecoverPlayerState()
    {
        // Takes the higher of current and saved health and never less than 1. Example: current 40
        // with saved 80 gives 80, and current 0 with saved 0 gives 1.
        int maxBlood = Mathf.Max(MyPlayerLoader.GetMyPlayerRealtimeData().current_blood,
            GameDataSave.MissionSaveBlood);
        MyPlayerLoader.GetMyPlayerRealtimeData().current_blood = Mathf.Max(1, maxBlood);
        UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateBlood();
        UI_Manage.GetInstance().uiPlayingUICreator.CheckBloodHints();

        // Each ammo count is only ever raised back to the snapshot, never lowered.
        GameDataSave.PistolBullet = Mathf.Max(GameDataSave.PistolBullet, GameDataSave.MissionSavePistolBullet);
        GameDataSave.RilfeBullet = Mathf.Max(GameDataSave.RilfeBullet, GameDataSave.MissionSaveRilfeBullet);
        GameDataSave.ShotgunBullet = Mathf.Max(GameDataSave.ShotgunBullet, GameDataSave.MissionSaveShotgunBullet);
        UI_Manage.GetInstance().uiPlayingUICreator.CheckShootAndReloadButton();

        GameCtrl.GetInstance().myPlayer.UpdateBullets();
    }
   
	/// <summary>
	/// Spawns ambient animals for the current scene, one coroutine per eligible row.
	/// </summary>
	public void InitNoTaskingAnimal()
    {
        int animalMaxNum = GameSystemSetting.GetAnimalMaxNum();
        bool isMission = IsInMission();

        List<int> IDs = NonTaskAnimalLoader.GetNonTaskAnimalKindIDs();
        for (int i = 0; i < IDs.Count; i++)
        {
            NonTaskAnimalOriData animalOriData = NonTaskAnimalLoader.GetNonTaskAnimalOriData(IDs[i]);
            // The same as appearWhenTasking or not in a mission: rows that do not appear during
            // missions are skipped while one is received.
            if (animalOriData.appearWhenTasking || (!animalOriData.appearWhenTasking && !isMission))
            {
                if (animalOriData.appearScene == GameSceneCtrl.GetCurrentScene()
                    && MathfVec.IsTimeValid(animalOriData.earliest_time_hour, animalOriData.latest_time_hour))
                {
                    // Integer Random.Range excludes its upper bound, hence the +1, so the count is
                    // between min_num and max_num inclusive. It is then capped per row by
                    // animalMaxNum. Example: min 2, max 4, cap 3 give 2 or 3.
                    int num = Random.Range(animalOriData.min_num, animalOriData.max_num + 1);
                    num = Mathf.Min(num, animalMaxNum);

                    List<ModelBonesType> modelTypes = new List<ModelBonesType>();
                    List<int> animalIDS = new List<int>();
                    for (int j = 0; j < num; j++)
                    {
                        // Reads animal_IDs[j] for j below num, so a row needs at least that many
                        // animal IDs.
                        modelTypes.Add(ModelTypeConvert.ConvertAnimal2ModelBoneType(
                            AnimalLoader.GetAnimalOriData(animalOriData.animal_IDs[j]).animalType));
                        animalIDS.Add(IDs[i]); // GenerateEnemyModel reads the non-tasking row
                    }

                    StartCoroutine(GenerateEnemyModel(modelTypes, animalIDS, animalOriData.appearPosType, false));
                }
            }

        }
    }

    /// <summary>
    /// Spawns permanent NPCs, at most one per scene spot, when the system setting allows them.
    /// </summary>
    public void InitNoTaskingNpc()
    {
        if (GameSystemSetting.ShouldShowPermanentNPC() == false)
        {
            return;
        }
        bool isMission = IsInMission();

        List<int> IDs = NonTaskPermanentNpcLoader.GetNonTaskPermanentNpcKindIDs();
        for (int i = 0; i < IDs.Count; i++)
        {
            NonTaskPermanentNpcOriData npcOriData = NonTaskPermanentNpcLoader.GetNonTaskPermanentNpcOriData(IDs[i]);
            if (npcOriData.appearWhenTasking || (!npcOriData.appearWhenTasking && !isMission))
            {    
                if (npcOriData.appearScene == GameSceneCtrl.GetCurrentScene())
                {
                    // AllMissionPoss is the set of occupied spots. A taken spot is skipped, and
                    // the spot is added before the coroutine starts so later rows in this loop see
                    // it.
                    if (AllMissionPoss.Contains(npcOriData.appearPosType) == false)
                    {
                        // The stable groom is not placed while the stable-mission spot is taken.
                        if ((npcOriData.appearPosType == ScenePosType.NV_StableGroom)
                            && AllMissionPoss.Contains(ScenePosType.NV_StableMission))
                            continue;
                     
                        AllMissionPoss.Add(npcOriData.appearPosType); 
                        // For permanent NPCs the NPC ID is also passed as the mission ID, which
                        // GenerateMissionPerson uses to pick the prefab config.
                        StartCoroutine(GenerateMissionPerson(npcOriData.animal_ID, npcOriData.appearPosType, false,
                                           npcOriData.animal_ID, MissionNpcType.PermanentNPC, npcOriData.animalType));
                    }
                }
            }
        }
    }

	/// <summary>
	/// Spawns crowds of non-permanent NPCs for each eligible row in the current scene.
	/// </summary>
	public void InitNoPermanentNpc()
	{
		int maxNum = GameSystemSetting.NoPermanentNpcMaxNumber(); 
        bool isMission = IsInMission(); 

        List<int> IDs = NonTaskNonPermanentNpcLoader.GetNPCenemyKindIDs(); 
        for (int i = 0; i < IDs.Count; i++) 
        { 
            NonTaskNonPermanentNpcOriData npcOriData = NonTaskNonPermanentNpcLoader.GetNPCenemyOriData(IDs[i]);
            if (npcOriData.appearWhenTasking || (!npcOriData.appearWhenTasking && !isMission))
            {    
                if (npcOriData.appearScene == GameSceneCtrl.GetCurrentScene())
                {  
                    List<ModelBonesType> modelTypes = new List<ModelBonesType>(); 
                    List<int> modelIDS = new List<int>(); 

                    // Required IDs are added only when the list's first entry is non-negative.
                    // They are added in full and do not count toward num.
                    if (npcOriData.npc_must_IDs.Count > 0 && npcOriData.npc_must_IDs[0] >= 0)
                    {
                       modelIDS.AddRange(npcOriData.npc_must_IDs);
                    }
                    // num is an inclusive random count between min_num and max_num, capped per row
                    // by the system maximum.
                    int num = Random.Range(npcOriData.min_num, npcOriData.max_num + 1); 
                    num = Mathf.Min(num, maxNum); 

                    List<int> npcIDs = new List<int>(npcOriData.npc_optional_IDs);
                    // While the optional pool is smaller than what is still needed, the whole pool
                    // is added and num reduced. Example: pool [7, 8] with num 5 adds 7 and 8
                    // twice, leaving num 1.
                    while (npcIDs.Count > 0 && npcIDs.Count < num)
                    {
                        modelIDS.AddRange(npcIDs);
                        num -= npcIDs.Count;
                    }
                    // Picks distinct random IDs from the pool until num runs out. With an empty
                    // pool this only counts num down and adds nothing.
                    while (num > 0)
                    {
                        if (npcIDs.Count > 0)
                        {
                            int randIndex = Random.Range(0, npcIDs.Count);
                            modelIDS.Add(npcIDs[randIndex]);
                            npcIDs.RemoveAt(randIndex);
                        }
                        num--;
                    }


                    for (int j = 0; j < modelIDS.Count; j++) 
                    { 
                        // Model types are read from NonTaskNpcLoader rows keyed by the chosen IDs,
                        // not from the crowd row.
                        modelTypes.Add(ModelTypeConvert.ConvertAnimal2ModelBoneType(NonTaskNpcLoader.GetNPCenemyOriData(modelIDS[j]).animalType));
                    }
                    StartCoroutine(GenerateNonPermanentNpc(modelTypes, modelIDS)); 
               }
            }
        } 
	}

    /// <summary>
    /// Returns the first permanent NPC whose model type matches, or null if none do.
    /// </summary>
    public Player GetNonTaskPerNpc(ModelBonesType modelType)
    {
        for(int i=0; i<nonTaskPerNpcPlayers.Count; i++){
            if(nonTaskPerNpcPlayers[i].m_player.m_dPlayerBaseData.m_dProperty.modelType == modelType)
            {
                return nonTaskPerNpcPlayers[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Sends each non-permanent NPC a PlayerAttackNpc message carrying the player's position.
    /// </summary>
    public void PlayerAttackedNpc(Vector3 playerPos)
    {
        for (int i = 0; i < nonTaskNonPerNpcPlayers.Count; i++)
        {
            MessageDispatcher.Instance.DispatchMsg(-1,
                nonTaskNonPerNpcPlayers[i].m_player.ID(), FSMMessageType.PlayerAttackNpc, playerPos);
        }
    }

    /// <summary>
    /// Removes a dead Player from whichever spawn list holds it. Killing a non-permanent NPC may
    /// call in police, and NPC kills count toward a KillAllPeople stage.
    /// </summary>
    public void KilledAI(Player player)
    { 
        if (nonTaskNonPerNpcPlayers.Contains(player))
        {
            nonTaskNonPerNpcPlayers.Remove(player);
            GeneratePolice();
            if (IsInMissionKillAllPeople())
            {
                MessageDispatcher.Instance.DispatchMsg(-1,
                GameCtrl.GetInstance().m_MissionEntity.ID(),
                    FSMMessageType.Mission_KilledOneEnemy);
            }
        }
        else if (nonTaskPerNpcPlayers.Contains(player))
        {
            nonTaskPerNpcPlayers.Remove(player);
            if (IsInMissionKillAllPeople())
            {
                MessageDispatcher.Instance.DispatchMsg(-1,
                                            GameCtrl.GetInstance().m_MissionEntity.ID(),
                                            FSMMessageType.Mission_KilledOneEnemy);
            }
        }
        else if(noneMissionAnimalPlayers.Contains(player))
        {
            noneMissionAnimalPlayers.Remove(player);
        }

        // Checked apart from the chain above, so a Player is taken out of the police list
        // whichever branch ran.
        if (policePlayers.Contains(player))
        {
            policePlayers.Remove(player);
        }
    }

    /// <summary>
    /// Sends a wave of police while no mission is running and the cap is not reached. Each wave
    /// raises CurPoliceLevel, so later waves draw from higher police IDs.
    /// </summary>
    public void GeneratePolice()
    {
        if (IsInMissionKillAllPeople())
        {
            return;
        }

        if (IsInMission())
        {
            return;
        }

        if (policePlayers.Count >= MAX_POLICE_NUM)
        {
            return;
        }

        EnemyPosCtrl.GetInstance().ClearHasEnemy();

        // Random.Range(1, 3) gives 1 or 2, trimmed to the free slots. Example: with 1 slot left, a
        // roll of 2 becomes 1.
        int policeNum = Mathf.Min(Random.Range(1, 3), MAX_POLICE_NUM - policePlayers.Count);

        List<int> policeIDs = new List<int>(); 
        List<int> IDs = PoliceLoader.GetNPCenemyKindIDs(); 

        for (int i = 0; i < policeNum; i++)
        {
            // Each level draws from a window of three police IDs that overlaps the next by one:
            // 0–2, 2–4, 4–6, then 6–8 for level 3 and above. The kind list must hold at least nine
            // IDs for the top window.
            switch (CurPoliceLevel)
            {
                case 0:
                    policeIDs.Add(IDs[Random.Range(0,3)]);
                    break;
                case 1:
                    policeIDs.Add(IDs[Random.Range(2, 5)]);
                    break;
                case 2:
                    policeIDs.Add(IDs[Random.Range(4, 7)]);
                    break;
                default:
                    policeIDs.Add(IDs[Random.Range(6, 9)]);
                    break;
            }
        }

        CurPoliceLevel++;
        StartCoroutine(GeneratePoliceModel(policeIDs));
    }

    /// <summary>
    /// Places collectable bottles in the current scene under a new CollectableBox child, except
    /// while a FindGoods stage is current.
    /// </summary>
    public void InitCollectableBox()
    {
        MissionBaseOriData curMission = null;
        if (GetInstance().GetCurMissionType(ref curMission) != MissionType.FindGoods){
            int maxNum = GameSystemSetting.GetMaxShowCollectableBox();
            GameObject collectableBoxs = new GameObject();
            collectableBoxs.name = "CollectableBox";
            collectableBoxs.transform.parent = transform;
            collectableBoxs.transform.localPosition = Vector3.zero;
            collectableBoxs.transform.localRotation = Quaternion.identity;
            
            List<int> collectableBoxIDs = CollectableLoader.GetCollectableKindIDs();
            GameScenes curScene = GameSceneCtrl.GetCurrentScene();
            
            Object obj = null;
            if (maxNum > 0)
            {
                // The prefab is loaded only when bottles may be placed. With maxNum 0 the loop
                // below never runs, so the null obj is never instantiated.
                obj = Resources.Load(MyString.CollectableBottlePrefab);
            }
            
            // j counts bottles placed, up to maxNum. Destroyed, hidden and other-scene entries are
            // skipped without counting, so the first maxNum eligible IDs in list order are used.
            for (int i = 0, j = 0; i < collectableBoxIDs.Count && j < maxNum; i++)
            {
                if (!CollectableLoader.GetCollectableRealtimeData(collectableBoxIDs[i]).destroy)
                {
                    CollectableOriData boxOriData = CollectableLoader.GetCollectableOriData(collectableBoxIDs[i]);

                    if (boxOriData.hidden == 1)
                    {
                        continue;
                    }

                    if(boxOriData.gameScene == curScene){
                        j++;
                        GameObject box = Instantiate(obj) as GameObject;
                        box.transform.parent = collectableBoxs.transform;
                        box.transform.position = new Vector3(boxOriData.Pos_X, boxOriData.Pos_Y, boxOriData.Pos_Z);
                        // Giving the collider the collectable's ID lets a pickup be matched back
                        // to its realtime row.
                        box.GetComponent<ColliderCollectable>().ID = collectableBoxIDs[i];
                    }
                }
            }

        }
    }

    /// <summary>
    /// Removes the first child named CollectableBox. Unity destroys it at the end of the frame.
    /// </summary>
    public void DestroyAllNonTaskBox()
    {
        var boxTrans = transform.FindChild("CollectableBox");
        if (boxTrans != null)
        {
            Destroy(boxTrans.gameObject);
        }
    }
    
    public void GenerateTutorialEnemy()
    {
		StartCoroutine(GenerateTutorialEnemyModel());
    }

	/// <summary>
	/// Spawns the tutorial enemy. The NPC ID is the third mission ID of the main mission given by
	/// that enum value.
	/// </summary>
	IEnumerator GenerateTutorialEnemyModel()
	{
        int missionID = (int)ProtagonistFindSheriffDia.XiaMuShiQinWei;
        List<ModelBonesType> modelTypes = new List<ModelBonesType>(); 
          
        int npcID = MissionMainLoader.GetMissionMainOriData(missionID).mission_IDs[2];
		AnimalType npcAnimalType = NonTaskNpcLoader.GetNonTaskNpcOriData(npcID).animalType;
		ModelBonesType modelType = ModelTypeConvert.ConvertAnimal2ModelBoneType(npcAnimalType);
		modelTypes.Add(modelType);

		// Waits for the character to be built. The new Player is then read from the shared
		// enemy-generator field.
		yield return StartCoroutine(GenerateGameObject(modelTypes[0], 
				AnimalType.All, "InitialCharacters/TutorialEnemy"));

		PlayerBase playerBase = new PlayerBase();
		playerBase.m_dPlayer = GameCtrl.GetInstance().m_pEnermyGC.m_dEnmeyGameObjec;

		TutorialEnemyAIConfigData ai_config_data = new TutorialEnemyAIConfigData();
		ai_config_data.heartlineState = TutorialEnemyHeartlineState.LongGun;
		ai_config_data.lowHP = false;
		playerBase.m_dPlayer.m_player.m_dAIConfigData = ai_config_data; 
		playerBase.m_dPlayer.m_player.m_dGunCarryData = new GunCarryData(HandGunType.None, RifleType.AntiTank50, ShotgunType.Jinchai_10); 
		// One health point, so a single hit ends this enemy.
		playerBase.m_dPlayer.m_player.m_dPlayerBaseData.m_dRealTimeData.current_blood = 1;
		
        // Placed at the street enemy position before AddEnemyComponent builds its spawn point.
        GameCtrl.GetInstance().m_pEnermyGC.m_dEnmeyGameObjec.transform.position = new MonsterPosInfo(ScenePosType.DA_Street, MissionPosType.Enemy).posVec;
        
		yield return StartCoroutine(AddEnemyComponent(GameCtrl.GetInstance().m_pEnermyGC.m_dEnmeyGameObjec.gameObject,
                                      modelType, npcAnimalType, npcID, ScenePosType.DA_Street, true));
		// Set after AddEnemyComponent because that step assigns the AI config on the Player
		// component, and an earlier value on a replaced config would not survive.
		playerBase.m_dPlayer.m_dAIConfigData.dropItemID = NonTaskNpcLoader.GetNonTaskNpcOriData(npcID).item_drop;
		 

        MissionEntity missionEntity = GameCtrl.GetInstance().m_MissionEntity;
		missionEntity.SetTargetPlayer(playerBase.m_dPlayer);  
		missionEntity.m_dMissiondata.enemyList.Add(playerBase); 
	}
	  
	/// <summary>
	/// Builds one NPC for a scene spot. For permanent NPCs the model comes from their row, and
	/// otherwise from the given animal type. The prefab class is looked up by missionID.
	/// </summary>
	IEnumerator GenerateMissionPerson(int npcID, ScenePosType scenePosType, bool setMissionTarget,
                                        int missionID, MissionNpcType missionNpcType, AnimalType animalType)
	{
		List<ModelBonesType> modelTypes = new List<ModelBonesType>(); 
      
		AnimalType npcAnimalType = AnimalType.All; 
		ModelBonesType modelType; 
		if (missionNpcType == MissionNpcType.PermanentNPC)
		{
			npcAnimalType = NonTaskPermanentNpcLoader.GetNonTaskPermanentNpcOriData(npcID).animalType;
			modelType = ModelTypeConvert.ConvertAnimal2ModelBoneType(npcAnimalType);
		}
		else
		{
            npcAnimalType = animalType;
            modelType = ModelTypeConvert.ConvertAnimal2ModelBoneType(npcAnimalType);
        }
		modelTypes.Add(modelType);
        
		yield return StartCoroutine(GenerateGameObject(modelTypes[0], 
				AnimalType.All, MissionNpcConfigLoader.GetMissionNpcConfig(missionID).prefabClass));

		PlayerBase playerBase = new PlayerBase();
		// Read right after the yield, before any other generation can overwrite the shared field.
		playerBase.m_dPlayer = GameCtrl.GetInstance().m_pEnermyGC.m_dEnmeyGameObjec;
        
        GameCtrl.GetInstance().m_pEnermyGC.m_dEnmeyGameObjec.transform.position = new MonsterPosInfo(scenePosType, MissionPosType.Enemy).posVec;

        yield return StartCoroutine(AddEnemyComponent(GameCtrl.GetInstance().m_pEnermyGC.m_dEnmeyGameObjec.gameObject,
                                                      modelType, npcAnimalType, npcID, scenePosType, true));

        //set missiontarget
        if (setMissionTarget)
		{
			MissionEntity missionEntity = GameCtrl.GetInstance().m_MissionEntity;
			missionEntity.SetTargetPlayer(playerBase.m_dPlayer); // this one's: others made meanwhile have taken m_dEnmeyGameObjec
			missionEntity.m_dMissiondata.enemyList.Add(playerBase);
		}
		else if (missionNpcType == MissionNpcType.PermanentNPC)
            MissionCtrl.GetInstance().nonTaskPerNpcPlayers.Add(playerBase.m_dPlayer);
		else
            MissionCtrl.GetInstance().nonTaskNonPerNpcPlayers.Add(playerBase.m_dPlayer); 
        playerBase.m_dPlayer.m_player.m_dPlayerBaseData.m_dAIdata.scenePosType = scenePosType; // the giver (also the one a stage brings the player back to): DestroyNPCPlayer takes it from its spot
        if (missionNpcType != MissionNpcType.PermanentNPC) DestroyNPCPlayer(scenePosType); // one giver to a spot: the one made last, whose offer it shows (those made before him in the same pass were not kept yet when his maker cleared the spot)
        // Main and branch mission givers are stored under their mission ID, so later lookups by ID
        // find the one just made.
        if (missionNpcType == MissionNpcType.MainMissionNPC) missionMainPlayer[missionID] = playerBase.m_dPlayer;
        if (missionNpcType == MissionNpcType.BranchMissionNPC) missionBranchPlayers[missionID] = playerBase.m_dPlayer;
        if (missionNpcType == MissionNpcType.MainMissionNPC || missionNpcType == MissionNpcType.BranchMissionNPC)
            foreach (Transform tr in playerBase.m_dPlayer.transform.GetComponentsInChildren<Transform>())
                tr.gameObject.layer = GameCtrl.missionPlayerLayer; // 发任务的人: 枪打不到 (GunHitLayer, EnemyGunMask 不含此层)
	}

    /// <summary>
    /// Spawns the animal a find stage looks for and makes it the mission target, also tracked with
    /// ambient animals so KilledAI drops it on death.
    /// </summary>
    IEnumerator GenerateMissionFindAnimals(MissionFindGoodsOriData findAnimalOriData, ScenePosType scenePosType)
    {
        List<ModelBonesType> modelTypes = new List<ModelBonesType>();
 
        int animalID = findAnimalOriData.animalID;
        AnimalType npcAnimalType = AnimalLoader.GetAnimalOriData(animalID).animalType;
        ModelBonesType modelType = ModelTypeConvert.ConvertAnimal2ModelBoneType(npcAnimalType);
 
        modelTypes.Add(modelType); 
        
        yield return StartCoroutine(GenerateGameObject(modelTypes[0], AnimalType.All,
                MissionNpcConfigLoader.GetMissionNpcConfig(findAnimalOriData.animalID).prefabClass));

        PlayerBase playerBase = new PlayerBase();
        playerBase.m_dPlayer = GameCtrl.GetInstance().m_pEnermyGC.m_dEnmeyGameObjec;
        
        GameCtrl.GetInstance().m_pEnermyGC.m_dEnmeyGameObjec.transform.position =
            new MonsterPosInfo(scenePosType, MissionPosType.Enemy).posVec;

        // Passed as not a mission spawn, so AddEnemyComponent gives it OptionalMission or
        // NormalFieldPig depending on the animal's AI domain.
        yield return StartCoroutine(AddEnemyComponent(GameCtrl.GetInstance().m_pEnermyGC.m_dEnmeyGameObjec.gameObject,
                                         modelType, npcAnimalType, animalID, scenePosType, false));


        playerBase.m_dPlayer.m_player.m_dPlayerBaseData.m_dAIdata.animalType = npcAnimalType; // the bring-back stage knows him by it
        // The spawn point exists only after AddEnemyComponent, so the stage's roaming radius is
        // applied here.
        SpawnPoint spawnPoint = playerBase.m_dPlayer.m_player.m_dAIConfigData.spawnPointData;
        if (spawnPoint != null)
        {
            spawnPoint.radiusRange = findAnimalOriData.radius_range;
        }

        GameCtrl.GetInstance().m_MissionEntity.SetTargetPlayer(playerBase.m_dPlayer);
        GameCtrl.GetInstance().m_MissionEntity.m_dMissiondata.enemyList.Add(playerBase);
        MissionCtrl.GetInstance().noneMissionAnimalPlayers.Add(playerBase.m_dPlayer);
    }

    /// <summary>
    /// Spawns the animal a bring-back stage escorts and makes it the mission target.
    /// </summary>
    IEnumerator GenerateMissionBringBackAnimals(MissionFindGoodsOriData findAnimalOriData, ScenePosType scenePosType)
    {
        List<ModelBonesType> modelTypes = new List<ModelBonesType>();
 
        int animalID = findAnimalOriData.animalID;
        AnimalType npcAnimalType = AnimalLoader.GetAnimalOriData(animalID).animalType;
        ModelBonesType modelType = ModelTypeConvert.ConvertAnimal2ModelBoneType(npcAnimalType);
 
        modelTypes.Add(modelType); 
        
        yield return StartCoroutine(GenerateGameObject(modelTypes[0], AnimalType.All,
                MissionNpcConfigLoader.GetMissionNpcConfig(findAnimalOriData.animalID).prefabClass));

        PlayerBase playerBase = new PlayerBase();
        playerBase.m_dPlayer = GameCtrl.GetInstance().m_pEnermyGC.m_dEnmeyGameObjec;
        
        GameCtrl.GetInstance().m_pEnermyGC.m_dEnmeyGameObjec.transform.position =
            new MonsterPosInfo(scenePosType, MissionPosType.Enemy).posVec;

        yield return StartCoroutine(AddEnemyComponent(GameCtrl.GetInstance().m_pEnermyGC.m_dEnmeyGameObjec.gameObject,
                                         modelType, npcAnimalType, animalID, scenePosType, false));
 
        GameCtrl.GetInstance().m_MissionEntity.SetTargetPlayer(playerBase.m_dPlayer);
        GameCtrl.GetInstance().m_MissionEntity.m_dMissiondata.enemyList.Add(playerBase);
        MissionCtrl.GetInstance().noneMissionAnimalPlayers.Add(playerBase.m_dPlayer);
        // Overrides the scene-spot position set before AddEnemyComponent, placing it two units
        // behind the player's heading.
        playerBase.m_dPlayer.SetPosition(GameCtrl.GetInstance().m_pCtrlPlayer.GetPosition() - GameCtrl.GetInstance().myPlayer.Heading() * 2f); // 带回的人跟着主角进了这个场景
        MessageDispatcher.Instance.DispatchMsg(-1, playerBase.m_dPlayer.m_player.ID(), FSMMessageType.FollowPlayerToDest);
    }

    /// <summary>
    /// Places a FindGoods stage's bottle under its own CollectableBoxForTask child, so
    /// DestroyAllNonTaskBox does not find it. The bottle becomes the mission's target object with
    /// an ArrivePos hint on its transform, which is what MissionFailedClear removes for FindGoods.
    /// </summary>
    private void GenerateCollectableBottle(CollectableOriData boxOriData)
    {
        GameObject collectableBottleOut = new GameObject();
        collectableBottleOut.name = "CollectableBoxForTask"; 
        collectableBottleOut.transform.parent = transform;
        collectableBottleOut.transform.localPosition = Vector3.zero;
        collectableBottleOut.transform.localRotation = Quaternion.identity;

        GameObject collectableBottle = Instantiate(Resources.Load(MyString.CollectableBottlePrefab)) as GameObject;
        collectableBottle.transform.parent = collectableBottleOut.transform;
        collectableBottle.transform.position = new Vector3(boxOriData.Pos_X, boxOriData.Pos_Y, boxOriData.Pos_Z);
        collectableBottle.GetComponent<ColliderCollectable>().ID = boxOriData.ID;

        GameCtrl.GetInstance().m_MissionEntity.SetTargetGameObject(collectableBottle);
        UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.GenerateMiniMapHints(
        new MiniMapHintsParam(
            MiniMapHintsType.ArrivePos,
            collectableBottle.transform));
    }

    /// <summary>
    /// modelIDs hold non-tasking animal row IDs, one per model type. Each character's build is
    /// awaited.
    /// </summary>
    IEnumerator GenerateEnemyModel(List<ModelBonesType> modelTypes, List<int> modelIDs, ScenePosType posType, bool isMission = true)
    {
        for (int i = 0; i < modelTypes.Count; i++)
        {
            yield return StartCoroutine(GenerateGameObject(modelTypes[i],
                NonTaskAnimalLoader.GetNonTaskAnimalOriData(modelIDs[i]).animalType,
                 NonTaskAnimalLoader.GetNonTaskAnimalOriData(modelIDs[i]).prefabClass));

            PlayerBase playerBase = new PlayerBase();

            playerBase.m_dPlayer = GameCtrl.GetInstance().m_pEnermyGC.m_dEnmeyGameObjec;
            playerBase.m_dPlayer.transform.position = EnemyPosCtrl.GetInstance().GetEnemyBurnPos(modelTypes[i], posType);

            // Not awaited, but a started coroutine runs up to its first yield at once.
            // AddEnemyComponent's setup is therefore done before the loop moves on and the shared
            // field is overwritten.
            StartCoroutine(AddEnemyComponent(GameCtrl.GetInstance().m_pEnermyGC.m_dEnmeyGameObjec.gameObject,
                                             modelTypes[i],
                                             NonTaskAnimalLoader.GetNonTaskAnimalOriData(modelIDs[i]).animalType,
                                             modelIDs[i],
                                             posType,
                                             isMission));
            if (isMission) GameCtrl.GetInstance().m_MissionEntity.AddEnemy(playerBase.m_dPlayer.m_player);
        }
    }

  /// <summary>
  /// Builds each crowd NPC with no scene spot and hands it to GenerateNonTaskPlayer with the same
  /// model type, animal type and ID.
  /// </summary>
  IEnumerator GenerateNonPermanentNpc(List<ModelBonesType> modelTypes, List<int> modelIDs)
  {
  
  for (int i = 0; i < modelTypes.Count; i++) 
  {
  yield return StartCoroutine (GenerateGameObject (modelTypes [i], 
  NonTaskNpcLoader.GetNPCenemyOriData (modelIDs [i]).animalType,
  NonTaskNpcLoader.GetNPCenemyOriData (modelIDs [i]).prefabClass));
  
  PlayerBase playerBase = new PlayerBase ();
  playerBase.m_dPlayer = GameCtrl.GetInstance ().m_pEnermyGC.m_dEnmeyGameObjec;
  
  StartCoroutine (AddEnemyComponent (GameCtrl.GetInstance ().m_pEnermyGC.m_dEnmeyGameObjec.gameObject,
  modelTypes [i],
  NonTaskNpcLoader.GetNPCenemyOriData (modelIDs [i]).animalType,
  modelIDs [i],
  ScenePosType.None,
  false));
  StartCoroutine (GenerateNonTaskPlayer (modelTypes [i], NonTaskNpcLoader.GetNPCenemyOriData (modelIDs [i]).animalType, playerBase.m_dPlayer.gameObject, ScenePosType.None, modelIDs [i]));
  }
  }
    
    /// <summary>
    /// Builds each police model in turn with the Police spot type and hands it to GenerateEnemy.
    /// </summary>
    IEnumerator GeneratePoliceModel(List<int> modelIDs)
    {
        List<ModelBonesType> modelTypes = new List<ModelBonesType>(); 
        for (int i = 0; i < modelIDs.Count; i++)
        {
            modelTypes.Add(ModelTypeConvert.ConvertAnimal2ModelBoneType
                (PoliceLoader.GetNPCenemyOriData(modelIDs[i]).animalType));

            yield return StartCoroutine(
                GenerateGameObject(modelTypes[i], PoliceLoader.GetNPCenemyOriData(modelIDs[i]).animalType,
                 PoliceLoader.GetNPCenemyOriData(modelIDs[i]).prefabClass));

            PlayerBase playerBase = new PlayerBase();

            playerBase.m_dPlayer = GameCtrl.GetInstance().m_pEnermyGC.m_dEnmeyGameObjec;

            StartCoroutine(AddEnemyComponent(GameCtrl.GetInstance().m_pEnermyGC.m_dEnmeyGameObjec.gameObject,
                modelTypes[i],
                PoliceLoader.GetNPCenemyOriData(modelIDs[i]).animalType,
                modelIDs[i],
                ScenePosType.Police, false));
            StartCoroutine(GenerateEnemy(playerBase.m_dPlayer.gameObject, modelTypes[i], modelIDs[i], PoliceLoader.GetNPCenemyOriData(modelIDs[i]).animalType, ScenePosType.Police));
        }
    }

    /// <summary>
    /// Makes one character. The previous generator object is destroyed (at frame end), a new root
    /// gets an EnemyGenerateCtrl and a Player child, and skin and body are generated from config.
    /// The Player is then published on the shared generator field for the caller to read after its
    /// yield.
    /// </summary>
    private IEnumerator GenerateGameObject(ModelBonesType modelBonesType, AnimalType animalType, string config)
    {
        if (GameCtrl.GetInstance().m_pEnermyGC != null)
        {
            GameObject.Destroy(GameCtrl.GetInstance().m_pEnermyGC.gameObject);
        }
        GameObject enermyObj = new GameObject();
        enermyObj.name = "enermmmmmm";
        enermyObj.AddComponent<EnemyGenerateCtrl>();
        EnemyGenerateCtrl enemyGenerateCtrl = enermyObj.GetComponent<EnemyGenerateCtrl>();
 
        GameObject pEnPlayerObj = new GameObject();
        pEnPlayerObj.name = "m_EnemyPlayerObj";
        pEnPlayerObj.transform.position = Vector3.zero;
        pEnPlayerObj.transform.rotation = Quaternion.identity;
        pEnPlayerObj.transform.parent = enermyObj.transform;
 
        Player carelessPlayer = MyTools.CheckAndAddCom<Player>(pEnPlayerObj);
 
        yield return MissionCtrl.GetInstance().StartCoroutine(gameCtrl.m_pCharacterGenerate.GenerateCommonAnimalSkin(
                                                                    pEnPlayerObj.GetComponent<Player>().NPC,
                                                                    config));
   
        ClothesOriData cloth = new ClothesOriData(); 
        ModelConfigData animalModelConfigData = CharacterGenerate.GetAnimalModel(modelBonesType);
        yield return gameCtrl.m_pCharacterGenerate.GenerateCharacterModel(pEnPlayerObj, animalModelConfigData,
                                                                                   cloth, PlayerType.OtherPlayer);
        // Child 0 is the Player object created above, the only child added here.
        enemyGenerateCtrl.m_dEnmeyGameObjec =
            enermyObj.transform.GetChild(0).gameObject.GetComponent<Player>();
        gameCtrl.m_pEnermyGC.m_dEnmeyGameObjec = enemyGenerateCtrl.m_dEnmeyGameObjec; //callers read it here
    }

    /// <summary>
    /// Gives a built character combat and AI parts: a fresh DamageCollider, an SCCharactor if it
    /// lacks one, a spawn point, sound, AI config and AI components on its neck bone.
    /// </summary>
    IEnumerator AddEnemyComponent(GameObject enermy, ModelBonesType modelBonesType, AnimalType animalType, int ID, ScenePosType posType, bool isMission){
        // Any older DamageCollider is removed so the character never carries two.
        Transform colliderTransform = enermy.transform.Find("DamageCollider");
        if (colliderTransform != null)
        {
            Destroy(colliderTransform.gameObject);
        }

        GameObject colliderObj = new GameObject(); 
        colliderObj.name = "DamageCollider";
        colliderObj.AddComponent<SCDamageCollider>();
        colliderObj.AddComponent<CTManager>();

        SCDamageCollider damageCollider = colliderObj.GetComponent<SCDamageCollider>();
        SCCharactor sCCharactor = enermy.GetComponent<SCCharactor>();
        if (sCCharactor == null)
        {
            sCCharactor = enermy.AddComponent<SCCharactor>();
            sCCharactor.InitShaderConfig();
        }

        // Falls back to 0.5 when no bone finder exists for the model type. Otherwise the model's
        // body height is used.
        float legHeight = 0.5f;
        BoneFinder boneFinder = BonesFinderLoader.GetBonesFinder(modelBonesType);
        if (boneFinder != null)
        {
            legHeight = boneFinder.GetBodyHeight();
        }
        sCCharactor.InitConfig(new CharactorConfigData(legHeight));

        damageCollider.m_charactor = sCCharactor;
        damageCollider.m_ctManager = colliderObj.GetComponent<CTManager>();

        // An AI config already on the Player is reused and filled in. Only a missing one is
        // created.
        MonsterAIConfigData enemyAIConfigData = enermy.GetComponent<Player>().m_dAIConfigData ?? new MonsterAIConfigData();
        HorseOriData horseOriData = UtilConfig.GetWildHorse(GameDataSave.NowPlatForm);
        HorseRealTimeData horseRealTimeData = new HorseRealTimeData(horseOriData.ID);
        enemyAIConfigData.spawnPointData = new SpawnPoint(posType);
        enemyAIConfigData.spawnPointData.SetModelType(modelBonesType);

        // isMission wins: RequiredMission with a Mission spawn point. Otherwise a non-None AI
        // domain for this ID gives OptionalMission, and anything else stays NormalFieldPig.
        bool shouldEnableMission = MissionAnimalLoader.GetMissionAnimalAIDomain(ID) != MissionAnimalAIDomain.None;
    
        enemyAIConfigData.missionSpawnType = MissionSpawnType.NormalFieldPig;
        enemyAIConfigData.missionSound = MissionSoundLoader.GetMissionSound(1000);
    
        if (isMission)
        {
            enemyAIConfigData.missionSpawnType = MissionSpawnType.RequiredMission;
            enemyAIConfigData.spawnPointData.SetSpawnPointType(AllNPCSpawnPosType.Mission);
        }
        else if(shouldEnableMission)
        {
            enemyAIConfigData.missionSpawnType = MissionSpawnType.OptionalMission;
        }

        // Requires an AnimalDedicatedSound child. Its audio source plays once, fading linearly
        // from 1.08 to 64 units.
        enemyAIConfigData.ap_source = MyTools.CheckAndAddCom<AudioSource>(
           enermy.transform.FindChild("AnimalDedicatedSound").gameObject);
    
        enemyAIConfigData.ap_source.volume = SoundManage.GetBaseAnimalSoundVolume();
        enemyAIConfigData.ap_source.minDistance = 1.08f;
        enemyAIConfigData.ap_source.maxDistance = 64.0f;
        enemyAIConfigData.ap_source.rolloffMode = AudioRolloffMode.Linear;
        enemyAIConfigData.ap_source.loop = false;
        // Called after the spawn and sound fields are set, so the per-ID setup starts from this
        // config.
        EnemyAIConfigLoader.InitNonTaskingAnimal(enemyAIConfigData, ID, animalType);
    
        enermy.GetComponent<Player>().m_dAIConfigData = enemyAIConfigData;
        enermy.GetComponent<Player>().horse = new Horse(horseRealTimeData); 

        enermy.GetComponent<Player>().Neck.gameObject.AddComponent<ComEnemyAI>();
        enermy.GetComponent<Player>().Neck.tag = LayerTag.Player;
        enermy.GetComponent<Player>().Neck.gameObject.AddComponent<UI_EnemyHeadBarCtr>();
        enermy.GetComponent<Player>().Neck.gameObject.AddComponent<ComAICtrl>();
        damageCollider.init(SCCombatManager.DamageTarget.Player);
        // Waits one frame. Callers that do not yield on this coroutine still get everything above,
        // since it runs before the first yield.
        yield return 0;
    }
}
