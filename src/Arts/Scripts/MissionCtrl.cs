/*
 * Drives the mission flow for main and branch missions: it accepts a mission, spawns the giver NPC
 * with its marker effect and minimap hint, steers the player toward a mission scene or position,
 * decides whether leaving a scene should raise a give-up prompt, and advances or completes mission
 * steps. Progress lives in GameDataSave (current main or branch ID, received flags and the step
 * index MissionTypeCurrentIndex), which most methods read first to find the active mission data. A
 * finished step goes through FinishedSmallStage, which either parses the next step or ends the
 * mission; ending is followed by MissionSuccessCalculate and then MissionSuccessClear. Navigation
 * is sent as FSM messages to the mission entity, and the ShouldNavMission tracking flag blocks the
 * automatic main-mission guidance in CheckMissionMainNav while the player tracks a chosen mission.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AdUnion;
using AdUnion.Analysis;
using AdUnionInterface;

public partial class MissionCtrl : MonoInstance<MissionCtrl>
{
	#region//mission special condition checklist

	//win a small game 
    public void WinOneSmallGame(MiniGameType gameType)
    {
        // The active mission is the main one when ReceivedCurMissionMain is set, otherwise the
        // branch one; the same choice is made in FinishedSmallStage.
        MissionBaseOriData missionBase;
        //find the small mission stage
        if (GameDataSave.ReceivedCurMissionMain)
            missionBase = MissionMainLoader.GetMissionOriData(GameDataSave.MissionMainID);
        else
            missionBase = MissionBranchLoader.GetMissionBranchOriData(GameDataSave.MissionBranchID);
        // A win only counts when the current step of the active mission is a small-game step; any
        // other step ignores the call.
        if (missionBase.missionTypes[GameDataSave.MissionTypeCurrentIndex] !=MissionType.SmallGame)
        {
            return;
        }

        //if this mission meet finish condition
        MissionSmallGameOriData missionSmallGame = MissionSmallGameLoader.GetMissionSmallGameOriData(missionBase.mission_IDs[GameDataSave.MissionTypeCurrentIndex]);
        // Each case requires both the reported game and the configured game of the step to match,
        // and each game compares its own counter with finish_time in its own direction. Game types
        // without a case do nothing.
        switch(gameType)
        {
            case MiniGameType.QuickDraw:
                // Strictly greater: with finish_time 3, the stage finishes once
                // QuickDrawCurrentRounds reaches 4.
                if (missionSmallGame.miniGameType == MiniGameType.QuickDraw && m_dMissionData.QuickDrawCurrentRounds > missionSmallGame.finish_time)
                    FinishedSmallStage();
                break;
            case MiniGameType.HorseRide:
                // Smaller is better here: the stage finishes when HorseRideWinSilver is at or
                // below finish_time.
                if (missionSmallGame.miniGameType == MiniGameType.HorseRide && m_dMissionData.HorseRideWinSilver <= missionSmallGame.finish_time)
                    FinishedSmallStage();
                break;
            case MiniGameType.TwentyOne:
                // The win counter rises before the check and also when the configured game
                // differs. With finish_time 3, the third counted win gives 3 >= 3 and finishes the
                // stage.
                m_dMissionData.CurWinSmallGameNum += 1;
                if (missionSmallGame.miniGameType == MiniGameType.TwentyOne && m_dMissionData.CurWinSmallGameNum >= missionSmallGame.finish_time)
                    FinishedSmallStage();
                break;
            case MiniGameType.ShootPractice:
                // Strictly greater, as for QuickDraw.
                if (missionSmallGame.miniGameType == MiniGameType.ShootPractice && m_dMissionData.ShootPracticeCurrentRounds > missionSmallGame.finish_time)
                    FinishedSmallStage();
                break;
            case MiniGameType.Dart:
                // Passes when the lowest finishing round is at or below finish_time.
                if (missionSmallGame.miniGameType == MiniGameType.Dart && m_dMissionData.DartFinishMinRound <= missionSmallGame.finish_time)
                    FinishedSmallStage();
                break;
        }
    }
	#endregion
	#region//appoint missions
	//accept mission
    public void AcceptMission(MissionUnlockType missitionType,int missionID)
    {
        // Tracking is dropped first. TrackMissionCancel itself calls CheckMissionMainNav, which
        // here still sees the save data from before this acceptance.
        if (ShouldNavMission)
            TrackMissionCancel();

        // Per-mission special data starts fresh, with the start time taken from the native clock,
        // so special conditions are measured from acceptance.
        m_dMissionSpecialData.ClearData();
		m_dMissionSpecialData.SetMissionStartTimeSecond(MathfVec.GetNativeSeconds());

        // Both kinds of giver hints and any drawn path are removed, whichever kind is accepted.
        UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.DestroyHint(MiniMapHintsType.MissionMainPos);
        UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.DestroyHint(MiniMapHintsType.MissionBranchPos);
        MiniMapCtrl.Instance.ClearPath();
        switch (missitionType)
        {
        case MissionUnlockType.Main:
            GameDataSave.MissionMainID = missionID;
            GameDataSave.ReceivedCurMissionMain = true;
            // A new mission always starts at its first step; ParseMission(false) then sets up that
            // step.
            GameDataSave.MissionTypeCurrentIndex = 0;
            ParseMission(false);
            // Analytics event for accepting a main mission, tagged with its ID.
            AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.main_quest_accp,missionID);
            break;
        case MissionUnlockType.Branch:
            GameDataSave.ReceivedCurMissionBranch = true;
            GameDataSave.MissionBranchID = missionID;
            GameDataSave.MissionTypeCurrentIndex = 0;
            ParseMission(false);
            AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.side_quest_accp,missionID);
            break;
        }
        //game ctrl set mission running state,give missionPlayer and missions to finish
        MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().gameCtrlEntity.ID(), FSMMessageType.GameAcceptedMission);
        CheckMissionMainNav();
    }

    //generate mission player in current scene
    public void GenerateAppointMissionNPC(MissionUnlockType missitionType,int missionID)
    {
        // Both branches follow one pattern: skip if this mission's marker already exists, clear
        // whatever occupies the receive position, then create the marker effect, minimap hint and
        // giver NPC there.
        switch (missitionType)
        {
            case MissionUnlockType.Main:
                MissionMainOriData missionMain = MissionMainLoader.GetMissionOriData(missionID);
                // The effect dictionary marks a spawned giver, so a repeated call, for example
                // from TrackMission, does not spawn a second one. The mission data is loaded
                // before this check.
                if (missionMainEffect.ContainsKey(missionID))
                    return;
                #region//generate effect
                //if there is other player in this position,destroy this player
                DestroyNPCPlayer(missionMain.missionRecPosType);
                DestroyNpcEffct(missionMain.missionRecPosType);
                AllMissionPoss.Add(missionMain.missionRecPosType);
                listEffects.Add(Effects.MissionMainEffect);
                Transform transMainEffect = ScenePosCtrl.GetInstance().GetScenePos(missionMain.missionRecPosType);
                // The collider parameter carries mission type and ID, which links the marker to
                // this mission.
                GunParticalEffectsCtrl.GetInstance().PlayEffect(Effects.MissionMainEffect, new EffectParam(transMainEffect.position, Vector3.zero, -1, null, missionMain.missionRecPosType, true), new ColliderMissionParam(MissionUnlockType.Main, missionMain.ID));
				// The mission ID maps to its receive position; DestroyNpcEffct uses this map to
				// find markers by position.
				missionMainEffect.Add(missionID, missionMain.missionRecPosType);
                    UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.GenerateMiniMapHints(new MiniMapHintsParam(MiniMapHintsType.MissionMainPos, transMainEffect.position, missionID));
                #endregion
                // The NPC is created by a coroutine, so it appears after this method returns. Its
                // animal type comes from the NPC table entry of mission_animal_ID.
                StartCoroutine(GenerateMissionPerson(missionMain.mission_animal_ID,missionMain.missionRecPosType,false, missionID, MissionNpcType.MainMissionNPC,NonTaskNpcLoader.GetNPCenemyOriData(missionMain.mission_animal_ID).animalType));
                break;
            case MissionUnlockType.Branch:
                MissionBranchOriData missionBranch = MissionBranchLoader.GetMissionBranchOriData(missionID);
                if (missionBranchEffect.ContainsKey(missionID))
                    return;
                #region//generate effect
                //if there is other player in this position,destroy this player
                DestroyNPCPlayer(missionBranch.missionRecPosType);
                DestroyNpcEffct(missionBranch.missionRecPosType);
                AllMissionPoss.Add(missionBranch.missionRecPosType);
                listEffects.Add(Effects.MissionBranchEffect);
                Transform transBranchEffect = ScenePosCtrl.GetInstance().GetScenePos(missionBranch.missionRecPosType);
                GunParticalEffectsCtrl.GetInstance().PlayEffect(Effects.MissionBranchEffect, new EffectParam(transBranchEffect.position, Vector3.zero, -1, null, missionBranch.missionRecPosType, true),new ColliderMissionParam(MissionUnlockType.Branch,missionBranch.ID));
				missionBranchEffect.Add(missionID, missionBranch.missionRecPosType);
                    UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.GenerateMiniMapHints(new MiniMapHintsParam(MiniMapHintsType.MissionBranchPos, transBranchEffect.position, missionID));
                #endregion
                StartCoroutine(GenerateMissionPerson(missionBranch.mission_animal_ID, missionBranch.missionRecPosType, false, missionID, MissionNpcType.BranchMissionNPC,NonTaskNpcLoader.GetNPCenemyOriData(missionBranch.mission_animal_ID).animalType));
                break;
        }
    }
    //destroy point mission  point player along with effect
    public void DestroyNPCPlayer(ScenePosType scenePosType)
    {
        // Matches are gathered in these lists and removed later, because changing a Dictionary or
        // List while a foreach enumerates it throws InvalidOperationException.
        List<Player> listDestroyedPlayer = new List<Player>();
        List<int> listDestroyLisKey = new List<int>();

        #region//find where main mission player should be destroyed
        // A player matches when the scene position in its AI data equals the given one.
        foreach (int key in missionMainPlayer.Keys)
        {
            if (missionMainPlayer[key].m_player.m_dPlayerBaseData.m_dAIdata.scenePosType == scenePosType)
            {
                listDestroyedPlayer.Add(missionMainPlayer[key]);
                listDestroyLisKey.Add(key);
            }
        }
        for (int i = 0; i < listDestroyLisKey.Count; i++)
        {
            missionMainPlayer.Remove(listDestroyLisKey[i]);
        }
        listDestroyLisKey.Clear();
        #endregion
        #region//find where branch mission player should be destroyed
        foreach (int key in missionBranchPlayers.Keys)
        {
            if (missionBranchPlayers[key].m_player.m_dPlayerBaseData.m_dAIdata.scenePosType == scenePosType)
            {
                listDestroyedPlayer.Add(missionBranchPlayers[key]);
                listDestroyLisKey.Add(key);
            }
        }
        for (int i = 0; i < listDestroyLisKey.Count; i++)
        {
            missionBranchPlayers.Remove(listDestroyLisKey[i]);
        }
        listDestroyLisKey.Clear();
        #endregion
        #region//find where normalnpc should be destroyed
        List<Player> listNormalNpc= new List<Player>();
        // The third source is the list of non-task NPCs; its matches are removed in the same
        // collect-then-remove way.
        foreach (Player item in nonTaskPerNpcPlayers)
        {
            if (item.m_player.m_dPlayerBaseData.m_dAIdata.scenePosType == scenePosType)
            {
                listDestroyedPlayer.Add(item);
                listNormalNpc.Add(item);
            }
        }
        for (int i = 0; i < listNormalNpc.Count; i++)
        {
            nonTaskPerNpcPlayers.Remove(listNormalNpc[i]);
        }
        #endregion
		// Each collected player, whatever its source, is unlinked from the mission entity if it is
		// the current mission player, dropped from the enemy factory and from the non-task list,
		// and has its GameObject destroyed.
		for (int i = 0; i < listDestroyedPlayer.Count;i++ )
		{
            // Clearing the mission player first keeps the mission entity from holding a player
            // whose GameObject is about to be destroyed.
            if(gameCtrl.m_MissionEntity.m_dMissiondata.m_dMissionPlayer==listDestroyedPlayer[i])
                gameCtrl.m_MissionEntity.SetMissionPlayer(null);

		    gameCtrl.m_pEnemyFactory.DeletePlayerBase(listDestroyedPlayer[i].m_player);
            nonTaskNonPerNpcPlayers.Remove(listDestroyedPlayer[i]);
			Destroy(listDestroyedPlayer[i].gameObject);
		}
	}

    //destroy mission point effect
    void DestroyNpcEffct(ScenePosType scenePosType)
    {
        // These two lists run in parallel: entry i holds the mission kind and ID of one marker
        // found at the position.
        List<MissionUnlockType> listUnlockType = new List<MissionUnlockType>();
        List<int> listMissionID = new List<int>();
        foreach (int key in missionMainEffect.Keys)
        {
            if (missionMainEffect[key] == scenePosType)
            {
                listUnlockType.Add(MissionUnlockType.Main);
                listMissionID.Add(key);
            }
        }
        foreach (int key in missionBranchEffect.Keys)
        {
            if (missionBranchEffect[key] == scenePosType)
            {
                listUnlockType.Add(MissionUnlockType.Branch);
                listMissionID.Add(key);
            }
        }

        // Every matched marker loses its effect, its dictionary entry and its minimap hint.
        for (int i = 0; i < listUnlockType.Count; i++)
        {
            DestroyMissionEffect(listUnlockType[i], listMissionID[i]);
            switch (listUnlockType[i])
            {
                case MissionUnlockType.Main:
                    missionMainEffect.Remove(listMissionID[i]);
                    UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.DestroyMissionHint(MiniMapHintsType.MissionMainPos, listMissionID[i]);
                    break;
                case MissionUnlockType.Branch:
                    missionBranchEffect.Remove(listMissionID[i]);
                        UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.DestroyMissionHint(MiniMapHintsType.MissionBranchPos, listMissionID[i]);
                    break;
            }
            // List.Remove takes out one occurrence per matched marker, which mirrors the one Add
            // per spawn in GenerateAppointMissionNPC.
            if (AllMissionPoss.Contains(scenePosType))
                AllMissionPoss.Remove(scenePosType);
        }
	}
    //destory mission point effect
    private void DestroyMissionEffect(MissionUnlockType missionType,int missionID)
    {
        // Acts only when the mission still has a marker entry, so a second call for the same
        // mission does nothing.
        switch (missionType)
        {
            case MissionUnlockType.Main:
                if (missionMainEffect.ContainsKey(missionID))
                {
                    missionMainEffect.Remove(missionID);
                    GunParticalEffectsCtrl.GetInstance().DeleteEffect(Effects.MissionMainEffect,missionID);
                    // The UI follow display is switched off together with the marker.
                    UI_Manage.GetInstance().uiPlayingUICreator.SetUIFollowActive(false);
                }
                break;
            case MissionUnlockType.Branch:
                if(missionBranchEffect.ContainsKey(missionID))
                {
                    missionBranchEffect.Remove(missionID);
                    GunParticalEffectsCtrl.GetInstance().DeleteEffect(Effects.MissionBranchEffect, missionID);
                    UI_Manage.GetInstance().uiPlayingUICreator.SetUIFollowActive(false);
                }
                
                break;
        }
	}
	#endregion
	#region//general nav
    //trace point by scene gather
    private void NavToMissionScene(GameScenes desScene)
    {
        // The target scene is stored on the mission entity before the run message is sent, so its
        // handler can read the destination.
        GameCtrl.GetInstance().m_MissionEntity.SetTargetScene(desScene);
        MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_MissionEntity.ID(), FSMMessageType.Mission_RunToScene);
    }

    //nav to point by scene pos type
    private void NavToDesPosition(ScenePosType posType)
    {
        Transform trans = ScenePosCtrl.GetInstance().GetScenePos(posType);
        // A position type with no transform in this scene ends navigation silently.
        if (trans == null)
            return;
        NavToDesPosition(trans.position);
    }

    //nav to point by world coordinates
    private void NavToDesPosition(Vector3 position)
    {
        // As for scenes, the target position is set before the run-to-destination message.
        GameCtrl.GetInstance().m_MissionEntity.SetTargetPos(position);
        MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_MissionEntity.ID(), FSMMessageType.Mission_RunToDes); 
    }

    //is current mian mission occure
    public bool IsMissionMainBeCoverd()
    {
        int mainMissionPos=0;
        List<int> allMianMissionKeys = MissionMainLoader.GetMissionKindIDs();
        for (int i = 0; i < allMianMissionKeys.Count;i++ )
        {
            MissionMainRealData missionReal = MissionMainLoader.GetMissionMainRealData(allMianMissionKeys[i]);
            if (missionReal.hasFinished)
                mainMissionPos = i + 1;
        }
        // Every main mission is finished, so there is nothing to cover.
        if (mainMissionPos >= allMianMissionKeys.Count)
            return false;
        // The index-based value is used directly as the mission ID from here on.
        if (MissionMainLoader.GetMissionOriData(mainMissionPos).missionReceiveScene == GameSceneCtrl.GetCurrentScene())
        {
    	    return !missionMainEffect.ContainsKey(mainMissionPos);
        }
        else
            return false;
    }
    //check current easy mission and nav
    public void CheckMissionMainNav()
    {
        // While a mission is tracked by hand, this automatic guidance stays off.
        if (ShouldNavMission)
            return;
        // Old scene-exit hints are removed before the checks below, so they are gone even when
        // guidance ends early.
        SceneInOutPosCtrl.GetInstance().DestroyMissionHints();
        if (IsInMission() || GameDataSave.ShouldReplayMission)
            return;
        // The next main mission is found the same way as in IsMissionMainBeCoverd.
        int mainMissionPos=0;
        List<int> allMianMissionKeys = MissionMainLoader.GetMissionKindIDs();
        for (int i = 0; i < allMianMissionKeys.Count;i++ )
        {
            MissionMainRealData missionReal = MissionMainLoader.GetMissionMainRealData(allMianMissionKeys[i]);
            if (missionReal.hasFinished)
                mainMissionPos = i + 1;
        }
        if (mainMissionPos >= allMianMissionKeys.Count)
            return;
        //the mission player is in another scene
        MissionMainOriData Missionorigin = MissionMainLoader.GetMissionOriData(mainMissionPos);
        if (Missionorigin.missionReceiveScene != GameSceneCtrl.GetCurrentScene())
        {
            // In another scene, exit hints are created and the player is sent toward that scene.
            SceneInOutPosCtrl.GetInstance().CreateMissionHints(Missionorigin.missionReceiveScene,MissionUnlockType.Main);
            NavToMissionScene(Missionorigin.missionReceiveScene);
        }
        else
        {
            //the mission player is not spawned
            if (!missionMainEffect.ContainsKey(mainMissionPos))
                return;

             NavToDesPosition(Missionorigin.missionRecPosType);
        }
    }
    //check if should track mission when come back
    public void CheckShouldNavMission()
    {
        if (ShouldNavMission)
        {
            // Tracking is replayed from the stored type and ID, for example after a scene change
            // ends the earlier navigation.
            TrackMission(NavMissionType, NavMissionID);
        }
    }
    //track mission
    public void TrackMission(MissionUnlockType missitionType, int missionID)
    {
        // The tracking state is saved first, so CheckShouldNavMission can restart it later and
        // CheckMissionMainNav stays off.
        ShouldNavMission = true;
        NavMissionType = missitionType;
        NavMissionID = missionID;
        MissionBaseOriData missionBase = null;
        switch (missitionType)
        {
            case MissionUnlockType.Main:
                missionBase = MissionMainLoader.GetMissionOriData(missionID);
                break;
            case MissionUnlockType.Branch:
                missionBase = MissionBranchLoader.GetMissionBranchOriData(missionID);
                break;
        }
        if (missionBase.missionReceiveScene == GameSceneCtrl.GetCurrentScene())
        {
            // In the receive scene the giver is spawned if needed (a repeated call does nothing)
            // and the player goes to its position; elsewhere exit hints point toward that scene.
            GenerateAppointMissionNPC(missitionType, missionID);
            NavToDesPosition(missionBase.missionRecPosType);
        }
        else
        {
            SceneInOutPosCtrl.GetInstance().CreateMissionHints(missionBase.missionReceiveScene,missitionType);
            NavToMissionScene(missionBase.missionReceiveScene);
        }
        UI_Manage.GetInstance().uiReplayMissionCreator.UpdateState();
    }
    //nav easy mission
    public void TrackMissionCancel()
    {
        // The flag is cleared before CheckMissionMainNav runs, because that method returns early
        // while the flag is set.
        ShouldNavMission = false;

        MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_MissionEntity.ID(), FSMMessageType.Mission_Idle);
        CheckMissionMainNav();
        UI_Manage.GetInstance().uiReplayMissionCreator.UpdateState();
    }
	#endregion
	
	#region//pass scene when mission is running
    /// <summary>
    /// Returns true when leaving toward scene should be stopped; in that case the give-up window is
    /// shown instead. False allows the exit. GetCurMissionType fills missionBase through the ref
    /// argument.
    /// </summary>
    public bool GameSceneExit(GameScenes scene)
    {
        MissionBaseOriData missionBase=null;
        switch(GetCurMissionType(ref missionBase))
        {
            case MissionType.ArriveDes:
                // Arrive-destination steps block the exit only for main mission ID 11.
                if(GameDataSave.ReceivedCurMissionMain&&GameDataSave.MissionMainID==11)
                {
                    UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MissionRelate_Show,new UIMissionRelatePara(MissionRelateWindows.MissionGiveUp,UIWindows.PlayingUI,MissionUnlockType.Main));
                    return true;
                }
                break;
            case MissionType.KillEnemy:
                MissionKillEnemyOriData missionKillEnemy = MissionKillEnemyLoader.GetMissionKillEnemyOriData(missionBase.mission_IDs[GameDataSave.MissionTypeCurrentIndex]);
                // Kill, small-game, find-horse and find-NPC steps block leaving the scene
                // configured for the current step, which is looked up through mission_IDs at the
                // current step index.
                if(missionKillEnemy.gameScene == GameSceneCtrl.GetCurrentScene())
                {
                    UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MissionRelate_Show,new UIMissionRelatePara(MissionRelateWindows.MissionGiveUp,UIWindows.PlayingUI,MissionUnlockType.Main));
                    return true;
                }
                break;
            case MissionType.SmallGame:
                MissionSmallGameOriData missionSmallGame = MissionSmallGameLoader.GetMissionSmallGameOriData(missionBase.mission_IDs[GameDataSave.MissionTypeCurrentIndex]);
                if(missionSmallGame.gameScene==GameSceneCtrl.GetCurrentScene())
                {
                    UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MissionRelate_Show,new UIMissionRelatePara(MissionRelateWindows.MissionGiveUp,UIWindows.PlayingUI,MissionUnlockType.Main));
                    return true;
                }
                break;
            case MissionType.FindHorse:
                MissionFindGoodsOriData missionFindGoods = MissionFindGoodsLoader.GetMissionFindGoodsOriData(missionBase.mission_IDs[GameDataSave.MissionTypeCurrentIndex]);
                if(missionFindGoods.gameScene==GameSceneCtrl.GetCurrentScene())
                {
                    UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MissionRelate_Show,new UIMissionRelatePara(MissionRelateWindows.MissionGiveUp,UIWindows.PlayingUI,MissionUnlockType.Main));
                    return true;
                }
                break;
            case MissionType.RideHorseBack:
                // Leaving without a horse is blocked in every scene except the bar.
                if(!GameCtrl.GetInstance().GetIsOnHorse()&&GameSceneCtrl.GetCurrentScene()!=GameScenes.Bar)
                {
                    UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MissionRelate_Show,new UIMissionRelatePara(MissionRelateWindows.MissionGiveUp,UIWindows.PlayingUI,MissionUnlockType.Main));
                    return true;
                }
                break;
            case MissionType.FindNpc:
                MissionFindGoodsOriData missionFindNPC = MissionFindGoodsLoader.GetMissionFindGoodsOriData(missionBase.mission_IDs[GameDataSave.MissionTypeCurrentIndex]);
                if(missionFindNPC.gameScene==GameSceneCtrl.GetCurrentScene())
                {
                    UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MissionRelate_Show,new UIMissionRelatePara(MissionRelateWindows.MissionGiveUp,UIWindows.PlayingUI,MissionUnlockType.Main));
                    return true;
                }
                break;
            case MissionType.BringNpcBack:
                MissionBringBackOriData missionBring = MissionBringBackLoader.GetMissionBringBackOriData(missionBase.mission_IDs[GameDataSave.MissionTypeCurrentIndex]);
                // Leaving is blocked while the linked kill-enemy scene is current and the mission
                // entity still counts enemies left.
                if(missionBring.hasEnemy&&MissionKillEnemyLoader.GetMissionKillEnemyOriData(missionBring.kill_enemy_id).gameScene==GameSceneCtrl.GetCurrentScene()&&GameCtrl.GetInstance().m_MissionEntity.GetEnemyLeft()>0)
                {
                    UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MissionRelate_Show,new UIMissionRelatePara(MissionRelateWindows.MissionGiveUp,UIWindows.PlayingUI,MissionUnlockType.Main));
                    return true;
                }
                // The exit is also blocked when scene is not the next hop on the route from the
                // current scene to the bring-back destination.
                if(GameSceneCtrl.GetNextScene(GameSceneCtrl.GetCurrentScene(),missionBring.gameScene)!=scene)
                {
                    UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MissionRelate_Show,new UIMissionRelatePara(MissionRelateWindows.MissionGiveUp,UIWindows.PlayingUI,MissionUnlockType.Main));
                    return true;
                }
                break;
            case MissionType.KillAllPeople:
                // A kill-all step blocks every exit from the novice village.
                if(GameSceneCtrl.GetCurrentScene()==GameScenes.NoviceVillage)
                {
                    UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MissionRelate_Show,new UIMissionRelatePara(MissionRelateWindows.MissionGiveUp,UIWindows.PlayingUI,MissionUnlockType.Main));
                    return true;
                }
                break;
        }
        return false;
    }
	#endregion
	
	#region//mission success/finish
	//finished small stage
	public void FinishedSmallStage()
    {
        // Non-task NPCs and police are restored and the mission entity goes idle before the step
        // advances.
        RecoverNonNpcAndPolice();
        MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_MissionEntity.ID(),FSMMessageType.Mission_Idle);
        int missionID;
        MissionBaseOriData missionBase;
        if (GameDataSave.ReceivedCurMissionMain)
        {
            missionID = GameDataSave.ReadMissionMainID();
            missionBase = MissionMainLoader.GetMissionOriData(missionID);
        }
        else
        {
            missionID = GameDataSave.ReadMissionBranchID();
            missionBase = MissionBranchLoader.GetMissionBranchOriData(missionID);
        }
        // No mission data or a step index past the end returns early, so a call after the last
        // step has been counted does not advance again.
        if (missionBase == null)
            return;

        if (GameDataSave.MissionTypeCurrentIndex >= missionBase.missionTypes.Count)
            return;

        // Default delay before the finish window appears; some step types below use a shorter one.
        float waitTime = 1.5f;
        //adjust wait time by progress type
        switch (missionBase.missionTypes[GameDataSave.MissionTypeCurrentIndex])
        {
            case MissionType.ArriveDes:
		    case MissionType.ArriveScene:
                waitTime = 0.2f;
                // Arrival steps also remove the destination hint, path and marker, and re-enable
                // the horse-ride effect when a mini-game controller exists.
                UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.DestroyHint(MiniMapHintsType.ArrivePos);
                MiniMapCtrl.Instance.ClearPath();
                GunParticalEffectsCtrl.GetInstance().DeleteEffect(Effects.DestinationEffect, 0);
                if (MiniGameCtrl.GetInstance() != null)
                    MiniGameCtrl.GetInstance().EnableEffect(Effects.HorseRideEffect);
                
                break;
            case MissionType.SmallGame:
                waitTime = 1.0f;
                break;
            case MissionType.BringBootyBack:
                waitTime = 0.1f;
                break;
        }
        // With three steps, finishing index 2 moves it to 3, and 3 >= 3 completes the mission; a
        // lower index makes ParseMission set up the next step.
        GameDataSave.MissionTypeCurrentIndex++;
        if (GameDataSave.MissionTypeCurrentIndex >= missionBase.missionTypes.Count)
        {
            Debug.Log("mission num"+missionID);

            //main mission send finish message
            if (GameDataSave.ReceivedCurMissionMain && missionID == 11)
            {
                UI_Manage.GetInstance().uiPlayingUICreator.DisableMissitonTimeRegulator();
                MissionSuccessCalculate();
                MissionSuccessClear();
                MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().gameCtrlEntity.ID(), FSMMessageType.GameFinish);
            }
            else
                StartCoroutine("FinishMission",waitTime);
        }
        else
            ParseMission(false);
    }
    /// <summary>
    /// Waits the chosen delay, then shows the finish window.
    /// </summary>
    public IEnumerator FinishMission(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        //else mission finish calculate (the success window grants the rewards and clears the mission)
        UI_Manage.GetInstance().uiPlayingUICreator.ShowMissionFinish();
    }

    //mission success calculate
    public void MissionSuccessCalculate()
    {
        // The mission kind is taken from ReceivedCurMissionBranch: Main unless the branch flag is
        // set.
        MissionUnlockType type = MissionUnlockType.Main;
        int ID = GameDataSave.MissionMainID;

        if (GameDataSave.ReceivedCurMissionBranch)
        {
            type = MissionUnlockType.Branch;
            ID = GameDataSave.MissionBranchID;
	        AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.side_quest_win,ID);
        }
        else
            AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.main_quest_win,ID);

        // Parallel lists: index i of listNum is the amount for goods ID i, and the same holds for
        // the special lists.
        List<int> listID = new List<int>();
		List<int> listNum = new List<int>();
		List<int> listSpecialID = new List<int>();
		List<int> listSpecialNum = new List<int>();
        //get reward goods
        switch (type)
        {
            case MissionUnlockType.Main:
                MissionMainOriData missionMain = MissionMainLoader.GetMissionOriData(ID);
				MissionMainRealData missionMainReal = MissionMainLoader.GetMissionMainRealData(ID);
				//add first reward or replay reward
				if(missionMainReal.hasFinished)
				{
					if (missionMain.replay_ID1 > 0)
					{
						listID.Add(missionMain.replay_ID1);
						listNum.Add(missionMain.replay_num1);
					}
					if (missionMain.replay_ID2 > 0)
					{
						listID.Add(missionMain.replay_ID2);
						listNum.Add(missionMain.replay_num2);
					}
				}
				else
				{
					if (missionMain.reward_ID1 > 0)
					{
						listID.Add(missionMain.reward_ID1);
						listNum.Add(missionMain.reward_num1);
					}
					if (missionMain.reward_ID2 > 0)
					{
						listID.Add(missionMain.reward_ID2);
						listNum.Add(missionMain.reward_num2);
					}
					if (missionMain.reward_ID3 > 0)
					{
						listID.Add(missionMain.reward_ID3);
						listNum.Add(missionMain.reward_num3);
					}
				}

				//check special one at a time!!!
				if (missionMain.specialMission01 != MissionSpecialType.EnumMissionSpecial01)
				{
					if (!missionMainReal.hasFinishedSpecial1)
						if (GetInstance().CheckSpecialFinished(missionMain.specialMission01, missionMain.special_01_para))
						{
							listSpecialID.Add(missionMain.special_ID1);
							listSpecialNum.Add(missionMain.special_num1);
							missionMainReal.hasFinishedSpecial1 = true;
						}
				}
				else
					missionMainReal.hasFinishedSpecial1 = true;

				if (missionMain.specialMission02 != MissionSpecialType.EnumMissionSpecial01)
				{
					if (!missionMainReal.hasFinishedSpecial2)
						if (GetInstance().CheckSpecialFinished(missionMain.specialMission02, missionMain.special_02_para))
						{
							listSpecialID.Add(missionMain.special_ID2);
							listSpecialNum.Add(missionMain.special_num2);
							missionMainReal.hasFinishedSpecial2 = true;
						}
				}
				else
					missionMainReal.hasFinishedSpecial2 = true;
                break;
            case MissionUnlockType.Branch:
                MissionBranchOriData missionBranch = MissionBranchLoader.GetMissionBranchOriData(ID);	
                MissionBranchRealData missionBranchReal= MissionBranchLoader.GetMissionBranchRealData(ID);
				if(missionBranchReal.hasFinished)
				{
					if (missionBranch.replay_ID1 > 0)
					{
						listID.Add(missionBranch.replay_ID1);
						listNum.Add(missionBranch.replay_num1);
					}
					if (missionBranch.replay_ID2 > 0)
					{
						listID.Add(missionBranch.replay_ID2);
						listNum.Add(missionBranch.replay_num2);
					}
				}
				else
				{
					if (missionBranch.reward_ID1 > 0)
					{
						listID.Add(missionBranch.reward_ID1);
						listNum.Add(missionBranch.reward_num1);
					}
					if (missionBranch.reward_ID2 > 0)
					{
						listID.Add(missionBranch.reward_ID2);
						listNum.Add(missionBranch.reward_num2);
					}
					if (missionBranch.reward_ID3 > 0)
					{
						listID.Add(missionBranch.reward_ID3);
						listNum.Add(missionBranch.reward_num3);
					}
				}
					//check special one at a time!!!
				if (missionBranch.specialMission01 != MissionSpecialType.EnumMissionSpecial01)
				{
					if (!missionBranchReal.hasFinishedSpecial1)
						if (GetInstance().CheckSpecialFinished(missionBranch.specialMission01, missionBranch.special_01_para))
						{
							listSpecialID.Add(missionBranch.special_ID1);
							listSpecialNum.Add(missionBranch.special_num1);
							missionBranchReal.hasFinishedSpecial1 = true;
						}
				}
				else
					missionBranchReal.hasFinishedSpecial1 = true;

				if (missionBranch.specialMission02 != MissionSpecialType.EnumMissionSpecial01)
				{
					if (!missionBranchReal.hasFinishedSpecial2)
						if (GetInstance().CheckSpecialFinished(missionBranch.specialMission02, missionBranch.special_02_para))
						{
							listSpecialID.Add(missionBranch.special_ID2);
							listSpecialNum.Add(missionBranch.special_num2);
							missionBranchReal.hasFinishedSpecial2 = true;
						}
				}
				else
					missionBranchReal.hasFinishedSpecial2 = true;
                break;
        }
		//check and add if main hero have the equip effect of gold,ease this
		for (int i = 0; i < listID.Count;i++ )
		{
            // Only the drop type of the goods entry and the amount reach AddPlayerGoods.
            DropGoodsType type1 = GoodsLoader.GetGoodsOriData(listID[i]).dropGoodsType;
            if (type1 == DropGoodsType.Gold && GameCtrl.GetInstance() != null)
            {
                float ration = GameCtrl.GetInstance().m_pCtrlPlayer.m_dMyCtrlPlayerData.m_dPropertyAdd.GetMoreGold;
                // A positive gold bonus adds a truncated share: ratio 0.2 on 150 gives (int)30 +
                // 150 = 180, and on 7 gives (int)1.4 + 7 = 8. A zero or negative ratio changes
                // nothing.
                if (ration > float.Epsilon)
                    listNum[i] = (int)(ration * listNum[i]) + listNum[i];
            }
			AddPlayerGoods(type1, listNum[i]);
		}
		//add special reward num
		for (int i = 0; i < listSpecialID.Count;i++ )
		{
            // Special rewards get the same gold bonus.
            DropGoodsType type1 = GoodsLoader.GetGoodsOriData(listSpecialID[i]).dropGoodsType;
            if (type1 == DropGoodsType.Gold && GameCtrl.GetInstance() != null)
            {
                float ration = GameCtrl.GetInstance().m_pCtrlPlayer.m_dMyCtrlPlayerData.m_dPropertyAdd.GetMoreGold;
                if (ration > float.Epsilon)
                    listSpecialNum[i] = (int)(ration * listSpecialNum[i]) + listSpecialNum[i];
            }
            AddPlayerGoods(type1, listSpecialNum[i]);
		}
    }

    //mission success data clear
    public void MissionSuccessClear()
    {
        //destroy mission effect
        if (GameDataSave.ReceivedCurMissionMain)
        {
            // The mission is marked finished before its marker is removed and the main pointer is
            // recomputed.
            MissionMainLoader.GetMissionMainRealData(GameDataSave.MissionMainID).hasFinished = true;
            DestroyMissionEffect(MissionUnlockType.Main, GameDataSave.MissionMainID);
            List<int> allIds = MissionMainLoader.GetMissionKindIDs();
            // MissionMainID becomes one past the index of the last finished kind, in the same way
            // as in CheckMissionMainNav.
            for (int i = 0; i < allIds.Count; i++)
            {
                MissionMainRealData missionMain = MissionMainLoader.GetMissionMainRealData(allIds[i]);
                if (missionMain.hasFinished)
                    GameDataSave.MissionMainID = i + 1;
            }
            //when finished all missions min the value
            GameDataSave.MissionMainID = Mathf.Min(GameDataSave.MissionMainID, MissionMainLoader.GetMissionKindIDs().Count - 1);
            // The daily main-mission counter goes up once per completion.
            DailyMissionRealtimeData dailyMission = DailyMissionLoader.GetDailyMissionRealtimeData(); ;
            dailyMission.FinishMainMissionNum++;
            UI_Manage.GetInstance().uiPlayingUICreator.CheckButtonMissionScale();
        }
        else
        {
            // Branch completion marks the branch finished, removes its marker and increases the
            // daily side-mission counter.
            MissionBranchLoader.GetMissionBranchRealData(GameDataSave.MissionBranchID).hasFinished = true;
            DestroyMissionEffect(MissionUnlockType.Branch, GameDataSave.MissionBranchID);
            DailyMissionRealtimeData dailyMission = DailyMissionLoader.GetDailyMissionRealtimeData(); ;  
            dailyMission.FinishSideMissionNum++;
        }
        // The step index and both received flags are reset, so the save data shows no active
        // mission.
        GameDataSave.MissionTypeCurrentIndex = 0;
        GameDataSave.ReceivedCurMissionMain = false;
        GameDataSave.ReceivedCurMissionBranch = false;
        //set chage type describe
        UI_Manage.GetInstance().uiPlayingUICreator.UpdateMissionDescribeState();
        // Guidance is checked again after the reset, which can point the player to the next main
        // mission.
        CheckMissionMainNav();
    }
	#endregion
	//init next stage
    public void InitNextMission()
    {
        // Main and branch missions are set up again before guidance is checked.
        InitMissionMain(false);
        InitMissionBranch(false);
        CheckMissionMainNav();
	}
};
