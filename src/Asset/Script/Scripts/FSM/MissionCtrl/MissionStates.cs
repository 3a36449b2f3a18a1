/*
 * Holds the mission state machine's states as nested singletons, plus the helpers they share.
 * GlobalPlayerState turns each mission message into a ChangeState call. The current state then
 * checks its completion condition each frame in Execute, or on a message in OnMessage. Most states
 * record progress in a sub-state field of entity.m_dMissiondata and call
 * MissionCtrl.FinishedSmallStage on success. The failure paths switch to InitialState and then
 * open the retry window.
 */
using System.Collections.Generic;
using UnityEngine;

//任务状态机的各个状态: 每个任务阶段一个状态, 阶段的完成条件达到后调用 MissionCtrl.FinishedSmallStage
public class MissionStates
{
    //各状态内部的子状态 (记录在 MissionEntityData.m_sCur...)
    public enum RunToDestinationStates { Running, Arrived }
    public enum RunToSceneStates { Running, Arrived }
    public enum FindHorseStates { Finding, Found }
    public enum BringHorseBackStates { Riding, Arrived }
    public enum BringBootyBackStates { Bringing, Arrived }
    public enum KillEnemyStates { WaitingEnemy, Killing, Killed }
    public enum SmallGameStates { Playing, Won }
    public enum SaveNpcStates { Clearing, Saved }
    public enum BringNpcBackStates { Escorting, Arrived }
    public enum FindGoodsStates { Finding, Found }
    public enum KillAllPeopleStates { Killing, Killed }

    /// <summary>
    /// Arrival radius. IsNear compares the squared horizontal distance with 3 * 3 = 9. An offset of
    /// 2 east and 2 north (8) counts as arrived; 3 and 1 (10) does not.
    /// </summary>
    const float ArriveDistance = 3f;

    static Vector3 PlayerPos()
    {
        return GameCtrl.GetInstance().m_pCtrlPlayer.GetPosition();
    }

    static bool IsNear(Vector3 pos)
    {
        Vector3 offset = PlayerPos() - pos;
        // Height is ignored, so a target above or below the player still counts when horizontally
        // close.
        offset.y = 0;
        return offset.sqrMagnitude <= ArriveDistance * ArriveDistance;
    }

    static void Hint(string words)
    {
        UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(words, 4f);
    }

    //当前阶段的配置ID
    static int CurStageID(ref MissionBaseOriData missionData)
    {
        // GetCurMissionType fills missionData through the ref. The stage ID is then read from
        // mission_IDs at the saved current index, so both must describe the running mission.
        MissionCtrl.GetInstance().GetCurMissionType(ref missionData);
        return missionData.mission_IDs[GameDataSave.MissionTypeCurrentIndex];
    }

    //任务的敌人都死了 (except: 不算这个人; 任务里的人 (要找的, 发任务的) 没有敌人表的行, 也不算)
    static bool EnemiesCleared(MissionEntity entity, Player except)
    {
        // This works on the mission's own enemyList, so every call also prunes it.
        List<PlayerBase> enemies = entity.m_dMissiondata.enemyList;
        // Drops entries whose Player is gone, and any other entry with current blood of 0 or less.
        // The excepted player stays even if dead.
        enemies.RemoveAll(e => e.m_dPlayer == null || (e.m_dPlayer != except && e.m_dPlayer.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood <= 0));
        // Whatever remains must be the exception or an entry without an animal row. One live
        // bandit with an animal row keeps this false. Once his blood hits 0 he is pruned, and the
        // now-empty list gives true.
        return enemies.TrueForAll(e => e.m_dPlayer == except || e.m_dPlayer.m_dAIConfigData.animalOriData == null);
    }

    static void MissionFailed()
    {
        // Opens the retry window over the playing UI. Both callers switch to InitialState first.
        UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MissionRelate_Show, new UIMissionRelatePara(MissionRelateWindows.MissionFailed_Retry, UIWindows.PlayingUI));
    }

    //收到任务消息就换到对应的状态
    public class GlobalPlayerState : State<MissionEntity>
    {
        public static readonly GlobalPlayerState Instance = new GlobalPlayerState();

        public override bool OnMessage(MissionEntity entity, Telegram msg)
        {
            StateMachine<MissionEntity> fsm = entity.GetFSM();
            // Each listed message calls ChangeState even if the FSM is already in that state, so
            // Exit and Enter run again and the sub-state resets. Unlisted messages return false.
            switch (msg.Msg)
            {
                // Both messages lead to InitialState, whose Execute may move straight on for horse
                // missions.
                case FSMMessageType.Mission_Idle:
                case FSMMessageType.Mission_Giveuped:
                    fsm.ChangeState(InitialState.Instance);
                    return true;
                case FSMMessageType.Mission_RunToDes:
                    fsm.ChangeState(RunToDestinationState.Instance);
                    return true;
                case FSMMessageType.Mission_RunToScene:
                    fsm.ChangeState(RunToSceneState.Instance);
                    return true;
                case FSMMessageType.Mission_KillEnemy:
                    fsm.ChangeState(KillEnemyState.Instance);
                    return true;
                case FSMMessageType.Mission_PlaySmallGame:
                    fsm.ChangeState(SmallGameState.Instance);
                    return true;
                case FSMMessageType.Mission_FindGoods:
                    fsm.ChangeState(FindGoodsState.Instance);
                    return true;
                case FSMMessageType.Mission_FindHorse:
                    fsm.ChangeState(FindHorseState.Instance);
                    return true;
                case FSMMessageType.Mission_BringHorseBack:
                    fsm.ChangeState(BringHorseBackState.Instance);
                    return true;
                case FSMMessageType.Mission_BringBootyBack:
                    fsm.ChangeState(BringBootyBackState.Instance);
                    return true;
                case FSMMessageType.Mission_SaveNpc:
                    fsm.ChangeState(SaveNpcState.Instance);
                    return true;
                case FSMMessageType.Mission_BringNpcBack:
                    fsm.ChangeState(BringNpcBackState.Instance);
                    return true;
                case FSMMessageType.Mission_KillAllPeople:
                    fsm.ChangeState(KillAllPeopleState.Instance);
                    return true;
                case FSMMessageType.Mission_PickedSkin:
                    //找东西阶段: 捡够要找的物品就完成
                    MissionBaseOriData missionData = null;
                    DropItemCtrl drop = (DropItemCtrl)msg.ExtraInfo;
                    MissionData found = MissionCtrl.GetInstance().m_dMissionData;
                    // The && chain adds the drop's count to FoundGoodsNum only after the mission
                    // type and goods ID match, then compares the total with goods_num. Needing 5,
                    // picks of 3 and 2 give totals of 3 and then 5, and the second pick finishes
                    // the stage. No state change is made.
                    if (MissionCtrl.GetInstance().GetCurMissionType(ref missionData) == MissionType.FindGoods
                        && MissionFindGoodsLoader.GetMissionFindGoodsOriData(CurStageID(ref missionData)).goods_ID == drop.GoodIDs
                        && (found.FoundGoodsNum += drop.GoodNum) >= MissionFindGoodsLoader.GetMissionFindGoodsOriData(CurStageID(ref missionData)).goods_num)
                    {
                        // Reset so the next goods stage counts from zero.
                        found.FoundGoodsNum = 0;
                        MissionCtrl.GetInstance().FinishedSmallStage();
                    }
                    // The message counts as handled even when nothing matched.
                    return true;
            }
            return false;
        }
    }

    //没有进行中的阶段; 找马/骑马带回阶段没有开始消息, 在这里接上
    public class InitialState : State<MissionEntity>
    {
        public static readonly InitialState Instance = new InitialState();

        /// <summary>
        /// Runs every frame while no stage is active, so each switch happens on the first frame its
        /// condition holds.
        /// </summary>
        public override void Execute(MissionEntity entity)
        {
            MissionBaseOriData missionData = null;
            switch (MissionCtrl.GetInstance().GetCurMissionType(ref missionData))
            {
                case MissionType.FindHorse:
                    // Horse finding starts only once the player is in the scene set on the stage
                    // row.
                    if (MissionFindGoodsLoader.GetMissionFindGoodsOriData(CurStageID(ref missionData)).gameScene == GameSceneCtrl.GetCurrentScene())
                        entity.GetFSM().ChangeState(FindHorseState.Instance);
                    break;
                case MissionType.RideHorseBack:
                    // No scene check here. BringHorseBackState waits for the receive scene itself.
                    entity.GetFSM().ChangeState(BringHorseBackState.Instance);
                    break;
            }
        }
    }

    //跑到目的地: 任务的到达阶段完成, 追踪任务时到了就停
    public class RunToDestinationState : State<MissionEntity>
    {
        public static readonly RunToDestinationState Instance = new RunToDestinationState();

        public override void Enter(MissionEntity entity)
        {
            entity.m_dMissiondata.m_sCurRunToDestState = RunToDestinationStates.Running;
            // Picks one of two hints, depending on MissionCtrl.IsInMission.
            Hint(MissionCtrl.IsInMission() ? MissionString.MissionArrivePos : MissionString.MissionAcceptPos);
        }

        public override void Execute(MissionEntity entity)
        {
            if (!IsNear(entity.m_dMissiondata.m_dTargetPos))
                return;
            // Marked arrived before the branch. For an ArriveDes stage the state stays as it is
            // after finishing; otherwise the minimap route is cleared and the FSM returns to
            // InitialState.
            entity.m_dMissiondata.m_sCurRunToDestState = RunToDestinationStates.Arrived;
            if (MissionCtrl.GetInstance().GetCurMissionType() == MissionType.ArriveDes)
            {
                MissionCtrl.GetInstance().FinishedSmallStage();
            }
            else
            {
                MiniMapCtrl.Instance.ClearPath();
                entity.GetFSM().ChangeState(InitialState.Instance);
            }
        }
    }

    //去另一个场景: 到了那个场景后 ParseMission 接着做
    public class RunToSceneState : State<MissionEntity>
    {
        public static readonly RunToSceneState Instance = new RunToSceneState();

        public override void Enter(MissionEntity entity)
        {
            entity.m_dMissiondata.m_sCurRunToSceneState = RunToSceneStates.Running;
            Hint(MissionString.MissionArriveScene);
        }

        public override void Execute(MissionEntity entity)
        {
            // Only flips the flag and never finishes a stage. Leaving the scene again does not
            // reset it.
            if (entity.m_dMissiondata.m_dTargetScene == GameSceneCtrl.GetCurrentScene())
                entity.m_dMissiondata.m_sCurRunToSceneState = RunToSceneStates.Arrived;
        }
    }

    //杀光这一波敌人, 有时间限制时超时失败
    public class KillEnemyState : State<MissionEntity>
    {
        public static readonly KillEnemyState Instance = new KillEnemyState();
        /// <summary>
        /// One instance serves every FSM, so this holds the deadline of the latest fight. A value
        /// of 0 means there is no limit or the countdown has not started.
        /// </summary>
        float endTime;

        public override void Enter(MissionEntity entity)
        {
            entity.m_dMissiondata.m_sCurKillEnemyState = KillEnemyStates.WaitingEnemy;
            Hint(MissionString.MissionKillEnemy);
            // Cleared on each entry, so a new fight never inherits an old deadline and Exit leaves
            // unshown timers alone.
            endTime = 0;
        }

        public override void Execute(MissionEntity entity)
        {
            MissionEntityData data = entity.m_dMissiondata;
            // Here !EnemiesCleared means at least one live enemy with an animal row is present.
            if (data.m_sCurKillEnemyState == KillEnemyStates.WaitingEnemy && !EnemiesCleared(entity, null) && UI_Manage.GetInstance().uiPlayingUICreator.IsShowing())
            {
                //敌人到了, 界面也显示了 (场景已载入) 才开始倒计时
                data.m_sCurKillEnemyState = KillEnemyStates.Killing;
                MissionBaseOriData missionData = null;
                float limit = MissionKillEnemyLoader.GetMissionKillEnemyOriData(CurStageID(ref missionData)).limit_time;
                // Example: limit_time 60 entered at Time.time 100 gives endTime 160. A limit of 0
                // or less leaves endTime at 0 and shows no timer.
                endTime = limit > 0 ? Time.time + limit : 0;
                if (limit > 0)
                    UI_Manage.GetInstance().uiPlayingUICreator.SetMissionTimeRegulator(limit);
            }
            // While still waiting, neither completion nor timeout is checked, so a wave that has
            // not spawned cannot end the stage.
            if (data.m_sCurKillEnemyState != KillEnemyStates.Killing)
                return;
            if (EnemiesCleared(entity, null))
            {
                data.m_sCurKillEnemyState = KillEnemyStates.Killed;
                MissionCtrl.GetInstance().FinishedSmallStage();
            }
            else if (endTime > 0 && Time.time > endTime)
            {
                // Changing state runs Exit, which hides the timer, before the failure window
                // opens.
                entity.GetFSM().ChangeState(InitialState.Instance);
                MissionFailed();
            }
        }

        public override void Exit(MissionEntity entity)
        {
            // Hides the timer only when Execute set a deadline.
            if (endTime > 0)
                UI_Manage.GetInstance().uiPlayingUICreator.DisableMissitonTimeRegulator();
        }
    }

    //玩小游戏, 赢了看成绩够不够
    public class SmallGameState : State<MissionEntity>
    {
        public static readonly SmallGameState Instance = new SmallGameState();

        public override void Enter(MissionEntity entity)
        {
            entity.m_dMissiondata.m_sCurSmallGameState = SmallGameStates.Playing;
            Hint(MissionString.MissionSmallGame);
        }

        public override bool OnMessage(MissionEntity entity, Telegram msg)
        {
            // Returning false lets StateMachine pass the message on to GlobalPlayerState.
            if (msg.Msg != FSMMessageType.Mission_SmallGameWin)
                return false;
            entity.m_dMissiondata.m_sCurSmallGameState = SmallGameStates.Won;
            // The stage is not finished here. ExtraInfo must be the MiniGameType won, and what
            // follows is left to WinOneSmallGame.
            MissionCtrl.GetInstance().WinOneSmallGame((MiniGameType)msg.ExtraInfo);
            return true;
        }
    }

    //找宝: 目标物品被捡走就完成
    public class FindGoodsState : State<MissionEntity>
    {
        public static readonly FindGoodsState Instance = new FindGoodsState();

        public override void Enter(MissionEntity entity)
        {
            entity.m_dMissiondata.m_sCurFindGoodsStates = FindGoodsStates.Finding;
        }

        public override void Execute(MissionEntity entity)
        {
            // The target object being null, checked each frame, is the only completion test in
            // this state.
            if (entity.GetTargetGameObject() == null)
            {
                entity.m_dMissiondata.m_sCurFindGoodsStates = FindGoodsStates.Found;
                MissionCtrl.GetInstance().FinishedSmallStage();
            }
        }
    }

    //找马: 走到马所在的地点
    public class FindHorseState : State<MissionEntity>
    {
        public static readonly FindHorseState Instance = new FindHorseState();

        public override void Enter(MissionEntity entity)
        {
            entity.m_dMissiondata.m_sCurFindHorseState = FindHorseStates.Finding;
            Hint(MissionString.MissionFindHorse);
        }

        public override void Execute(MissionEntity entity)
        {
            MissionBaseOriData missionData = null;
            // Looks up the horse's place from the stage row every frame. A null scene position
            // skips the check.
            Transform pos = ScenePosCtrl.GetInstance().GetScenePos(MissionFindGoodsLoader.GetMissionFindGoodsOriData(CurStageID(ref missionData)).scenePosType);
            if (pos != null && IsNear(pos.position))
            {
                entity.m_dMissiondata.m_sCurFindHorseState = FindHorseStates.Found;
                MissionCtrl.GetInstance().FinishedSmallStage();
            }
        }
    }

    //骑着马回到发任务的人那里
    public class BringHorseBackState : State<MissionEntity>
    {
        public static readonly BringHorseBackState Instance = new BringHorseBackState();

        public override void Enter(MissionEntity entity)
        {
            entity.m_dMissiondata.m_sCurBringHorseBack = BringHorseBackStates.Riding;
            if (entity.ShouldHintRideHorse())
                Hint(MissionString.MissionFindHorseMustRide);
        }

        public override void Execute(MissionEntity entity)
        {
            MissionBaseOriData missionData = null;
            MissionCtrl.GetInstance().GetCurMissionType(ref missionData);
            // Completion waits for the receive scene and for ShouldHintRideHorse to be false.
            // Arriving while it returns true does nothing.
            if (missionData.missionReceiveScene != GameSceneCtrl.GetCurrentScene() || entity.ShouldHintRideHorse())
                return;
            Transform pos = ScenePosCtrl.GetInstance().GetScenePos(missionData.missionRecPosType);
            if (pos != null && IsNear(pos.position))
            {
                entity.m_dMissiondata.m_sCurBringHorseBack = BringHorseBackStates.Arrived;
                MissionCtrl.GetInstance().FinishedSmallStage();
            }
        }
    }

    //把东西带回给发任务的人
    public class BringBootyBackState : State<MissionEntity>
    {
        public static readonly BringBootyBackState Instance = new BringBootyBackState();

        public override void Enter(MissionEntity entity)
        {
            entity.m_dMissiondata.m_sCurBringBootyBack = BringBootyBackStates.Bringing;
        }

        public override void Execute(MissionEntity entity)
        {
            MissionBaseOriData missionData = null;
            MissionCtrl.GetInstance().GetCurMissionType(ref missionData);
            // Unlike the horse stage, there is no scene or riding check; only nearness to the
            // receive position matters.
            Transform pos = ScenePosCtrl.GetInstance().GetScenePos(missionData.missionRecPosType);
            if (pos != null && IsNear(pos.position))
            {
                entity.m_dMissiondata.m_sCurBringBootyBack = BringBootyBackStates.Arrived;
                MissionCtrl.GetInstance().FinishedSmallStage();
            }
        }
    }

    //救人: 清掉敌人, 走到要找的人旁边 (或和他对话)
    public class SaveNpcState : State<MissionEntity>
    {
        public static readonly SaveNpcState Instance = new SaveNpcState();

        public override void Enter(MissionEntity entity)
        {
            entity.m_dMissiondata.m_sCurSaveNpcStates = SaveNpcStates.Clearing;
        }

        public override void Execute(MissionEntity entity)
        {
            // Being near the target player or receiving the button message both lead to Saved,
            // which still needs the area cleared.
            Player npc = entity.GetTargetPlayer();
            if (npc != null && IsNear(npc.GetPosition()))
                Saved(entity);
        }

        public override bool OnMessage(MissionEntity entity, Telegram msg)
        {
            if (msg.Msg != FSMMessageType.Mission_ClickAnimalButton)
                return false;
            Saved(entity);
            return true;
        }

        void Saved(MissionEntity entity)
        {
            // Passing the target player as the exception stops the NPC himself from blocking the
            // check.
            if (!EnemiesCleared(entity, entity.GetTargetPlayer()))
                return;
            entity.m_dMissiondata.m_sCurSaveNpcStates = SaveNpcStates.Saved;
            MissionCtrl.GetInstance().FinishedSmallStage();
        }
    }

    //带人回去: 被带的人死了就失败
    public class BringNpcBackState : State<MissionEntity>
    {
        public static readonly BringNpcBackState Instance = new BringNpcBackState();
        Player follower; //跟着主角的人: 村里发任务的人成了目标后也看着他

        public override void Enter(MissionEntity entity)
        {
            entity.m_dMissiondata.m_sCurBringNpcBack = BringNpcBackStates.Escorting;
            // Reset on entry, so a follower from an earlier escort is not reused.
            follower = null;
            Player npc = entity.GetTargetPlayer();
            if (npc != null && npc.m_player.aiMode == PlayerBase.AIMode.Follow) //找到的人跟着主角, 有敌人时不和场景里的人一起藏起来
            {
                npc.SetActive(true);
                GameCtrl.GetInstance().m_pEnemyFactory.RegisterPlayerBase(npc.m_player);
            }
        }

        public override void Execute(MissionEntity entity)
        {
            Player npc = entity.GetTargetPlayer();
            // follower keeps the last Player seen following, so his death is still noticed once
            // EnemiesCleared has pruned him from enemyList.
            PlayerBase following = entity.m_dMissiondata.enemyList.Find(e => e.m_dPlayer.m_player.aiMode == PlayerBase.AIMode.Follow);
            if (following != null) follower = following.m_dPlayer;
            // A dead follower fails the stage at once, before the scene and position checks.
            if (follower != null && follower.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood <= 0)
            {
                entity.GetFSM().ChangeState(InitialState.Instance);
                MissionFailed();
                return;
            }
            MissionBaseOriData missionData = null;
            MissionBringBackOriData oriData = MissionBringBackLoader.GetMissionBringBackOriData(CurStageID(ref missionData));
            // Arrival counts only in the stage row's scene, and only after every enemy except the
            // escorted NPC is down.
            if (oriData.gameScene != GameSceneCtrl.GetCurrentScene() || !EnemiesCleared(entity, npc))
                return;
            Transform pos = ScenePosCtrl.GetInstance().GetScenePos(oriData.scenePosType);
            if (pos != null && IsNear(pos.position))
            {
                entity.m_dMissiondata.m_sCurBringNpcBack = BringNpcBackStates.Arrived;
                entity.m_dMissiondata.enemyList.ForEach(e => { if (e.m_dPlayer.IsActive() && e.m_dPlayer.m_player.aiMode == PlayerBase.AIMode.Follow) MissionCtrl.GetInstance().ClearEnemy(e.m_dPlayer); }); //带回的人交给了发任务的人
                MissionCtrl.GetInstance().FinishedSmallStage();
            }
        }
    }

    //杀光镇上所有的人
    public class KillAllPeopleState : State<MissionEntity>
    {
        public static readonly KillAllPeopleState Instance = new KillAllPeopleState();

        public override void Enter(MissionEntity entity)
        {
            entity.m_dMissiondata.m_sCurKillAllPeopleState = KillAllPeopleStates.Killing;
        }

        public override bool OnMessage(MissionEntity entity, Telegram msg)
        {
            // Completion is checked only when a kill message arrives. If both of MissionCtrl's
            // non-task NPC lists are already empty on entry, nothing happens until the next kill.
            if (msg.Msg != FSMMessageType.Mission_KilledOneEnemy)
                return false;
            MissionCtrl missionCtrl = MissionCtrl.GetInstance();
            if (missionCtrl.nonTaskPerNpcPlayers.Count + missionCtrl.nonTaskNonPerNpcPlayers.Count == 0)
            {
                entity.m_dMissiondata.m_sCurKillAllPeopleState = KillAllPeopleStates.Killed;
                missionCtrl.FinishedSmallStage();
            }
            return true;
        }
    }
}
