/*
 * Defines the states of the fighting-scene control machine as static singleton State objects, plus
 * the sub-state enums that the states store in owner.m_dGCEdata. GlobalPlayerState sends delayed
 * messages and answers each minigame's Begin message by switching into that minigame's state. Each
 * minigame state sets up player, camera and UI in Enter, advances its rounds in Execute every
 * frame, and on its Leave message returns through LeaveMiniGame and BackToPlaying to PlayingState.
 * Since each state has a single instance, its fields, such as QDState.timer, are shared by every
 * owner.
 */
using UnityEngine;

// 战斗总控的状态: 开始, 教程, 五个小游戏, 重玩任务, 通关
public class GameCtrlStates
{
	/// <summary>
	/// Null is the value written back when a minigame is left.
	/// </summary>
	public enum ReplayMissionStates { Null, Ready, Accepted }
	public enum SPstates { Null, Shooting, GameOver }
	public enum QDstates { Null, WaitEnemy, Ready, Fire, RoundOver, GameOver }
	public enum HRstates { Null, Ready, Riding, GameOver }
	public enum Dartstates { Null, Shooting, GameOver }
	public enum TwentyOnestates { Null, Playing }
	public enum TutorialStates { Null, HUD, Store, Map, Finished }
	public enum GameFinishStates { Null, Credits }

	/// <summary>
	/// Looks up the UI manager singleton on every use.
	/// </summary>
	static UI_Manage UI { get { return UI_Manage.GetInstance(); } }

	// 回到正常游戏: 显示战斗界面, 主角恢复控制
	static void BackToPlaying(GameCtrlEntity owner)
	{
		UI.HandleMessage(UI_Manage_Message.UMM_PlayingUI_Show, null);
		MyCtrlPlayer ctrl = owner.gameCtrl.m_pCtrlPlayer;
		// A player still on a horse returns to riding, otherwise to normal movement; the cast
		// gives both branches of the conditional a common type.
		ctrl.GetFSM().ChangeState(ctrl.IsRiding() ? (State<MyCtrlPlayer>)MyCtrlPlayerStates.RidingState.Instance : MyCtrlPlayerStates.NormalState.Instance);
		// The control machine moves to PlayingState only after the HUD and the player state are
		// restored.
		owner.GetFSM().ChangeState(PlayingState.Instance);
	}

	// 结束小游戏: 关闭小游戏界面再回到正常游戏
	static void LeaveMiniGame(GameCtrlEntity owner, UI_Manage_Message hideMessage)
	{
		// The minigame's window is hidden before the HUD comes back.
		UI.HandleMessage(hideMessage, null);
		BackToPlaying(owner);
	}

	// 进入小游戏: 隐藏战斗界面, 主角进入小游戏状态
	static void EnterMiniGame(GameCtrlEntity owner, State<MyCtrlPlayer> playerState)
	{
		// The HUD is hidden and the player switched into the minigame state; StandAt is called
		// after this in each Enter that places the player.
		UI.HandleMessage(UI_Manage_Message.UMM_PlayingUI_Hide, null);
		owner.gameCtrl.m_pCtrlPlayer.GetFSM().ChangeState(playerState);
	}

	// 小游戏开始: 主角站到小游戏点, 人和视角 (准星) 都对着 aim
	static void StandAt(GameCtrlEntity owner, Transform spot, Vector3 aim)
	{
		// The view is aimed from eye level: the orbit height is added to the spot, so a target 1.5
		// above the spot with orbit height 1.5 gives a level look.
		Quaternion face = Quaternion.LookRotation(aim - spot.position - Vector3.up * owner.gameCtrl.cameraCtrl.cameraTBOrbit.height);
		owner.gameCtrl.m_pCtrlPlayer.GetMovePlayer().SetPosition(spot.position);
		// The body takes only the yaw; the camera takes the full rotation, including pitch.
		owner.gameCtrl.m_pCtrlPlayer.ctrlPlayer.SetRotation(face.eulerAngles.y);
		owner.gameCtrl.cameraCtrl.SetRotation(face);
	}

	public class GlobalPlayerState : State<GameCtrlEntity>
	{
		public static readonly GlobalPlayerState Instance = new GlobalPlayerState();

		public override void Execute(GameCtrlEntity owner)
		{
			// Delayed FSM messages are sent from here each time the global state executes.
			MessageDispatcher.Instance.DispatchDelayedMessages();
		}

		public override bool OnMessage(GameCtrlEntity owner, Telegram msg)
		{
			switch (msg.Msg)
			{
			// Each Begin message only switches state; the target state's Enter does all the setup.
			case FSMMessageType.GameShootPracticeBegin: owner.GetFSM().ChangeState(SPState.Instance); return true;
			case FSMMessageType.GameQuickDrawBegin: owner.GetFSM().ChangeState(QDState.Instance); return true;
			case FSMMessageType.GameHorseRideBegin: owner.GetFSM().ChangeState(HRState.Instance); return true;
			case FSMMessageType.GameDartBegin: owner.GetFSM().ChangeState(DartState.Instance); return true;
			case FSMMessageType.GameTwentyOneBegin: owner.GetFSM().ChangeState(TwentyOneState.Instance); return true;
			case FSMMessageType.GameReady2ReplayMission: owner.GetFSM().ChangeState(ReplayMissionState.Instance); return true;
			case FSMMessageType.GameFinish: owner.GetFSM().ChangeState(GameFinishState.Instance); return true;
			case FSMMessageType.GameAcceptedMission:
				UI.uiPlayingUICreator.UpdateMissionDescribeState();
				return true;
			// 在进入界面就离开的小游戏
			case FSMMessageType.GameShootPracticeLeave:
			case FSMMessageType.GameQuickDrawLeave:
			case FSMMessageType.GameHorseRideLeave:
			case FSMMessageType.GameDartLeave:
			case FSMMessageType.GameTwentyOneLeave:
				// Unlike LeaveMiniGame, no minigame window is hidden here; only the HUD and player
				// control are restored.
				BackToPlaying(owner);
				return true;
			}
			return false;
		}
	}

	// 等待 GameStart: 显示战斗界面, 未玩过教程则进入教程
	public class InitialState : State<GameCtrlEntity>
	{
		public static readonly InitialState Instance = new InitialState();

		public override bool OnMessage(GameCtrlEntity owner, Telegram msg)
		{
			// Every message except GameStart is left unhandled.
			if (msg.Msg != FSMMessageType.GameStart)
				return false;
			UI.HandleMessage(UI_Manage_Message.UMM_PlayingUI_Show, null);
			UI.uiPlayingUICreator.UpdateMissionDescribeState();
			// A player who has finished the tutorial goes straight to PlayingState.
			owner.GetFSM().ChangeState(GameDataSave.HasPlayedTutorial ? (State<GameCtrlEntity>)PlayingState.Instance : TutorialState.Instance);
			return true;
		}
	}

	// 正常游戏
	public class PlayingState : State<GameCtrlEntity>
	{
		/// <summary>
		/// Declares no behaviour of its own.
		/// </summary>
		public static readonly PlayingState Instance = new PlayingState();
	}

	// 重玩任务: 等待玩家接受任务
	public class ReplayMissionState : State<GameCtrlEntity>
	{
		public static readonly ReplayMissionState Instance = new ReplayMissionState();

		public override void Enter(GameCtrlEntity owner)
		{
			// Ready is written before the mission text refreshes, so UpdateMissionDescribeState
			// sees the new sub-state.
			owner.m_dGCEdata.m_sCurReplayState = ReplayMissionStates.Ready;
			UI.uiPlayingUICreator.UpdateMissionDescribeState();
			// 重玩的任务在它的接任务点重新出现
			MissionCtrl.GetInstance().GenerateAppointMissionNPC(GameDataSave.IsReplayMissionMain ? MissionUnlockType.Main : MissionUnlockType.Branch, GameDataSave.ReplayMissionID);
		}

		public override bool OnMessage(GameCtrlEntity owner, Telegram msg)
		{
			if (msg.Msg != FSMMessageType.GameAcceptedMission)
				return false;
			// Accepting the mission clears ShouldReplayMission before control goes back to
			// PlayingState.
			owner.m_dGCEdata.m_sCurReplayState = ReplayMissionStates.Accepted;
			GameDataSave.ShouldReplayMission = false;
			UI.uiPlayingUICreator.UpdateMissionDescribeState();
			owner.GetFSM().ChangeState(PlayingState.Instance);
			return true;
		}
	}

	// 通关: 播放制作人员, 跳过后回到场景
	public class GameFinishState : State<GameCtrlEntity>
	{
		public static readonly GameFinishState Instance = new GameFinishState();

		public override void Enter(GameCtrlEntity owner)
		{
			owner.m_dGCEdata.m_sCurFinishState = GameFinishStates.Credits;
			UI.HandleMessage(UI_Manage_Message.UMM_PlayingUI_Hide, null);
			// PlayingUI is passed along with the credits message.
			UI.HandleMessage(UI_Manage_Message.UMM_Credits_Show, UIWindows.PlayingUI);
		}

		public override bool OnMessage(GameCtrlEntity owner, Telegram msg)
		{
			if (msg.Msg != FSMMessageType.GameFinish_CreditSkip)
				return false;
			owner.m_dGCEdata.m_sCurFinishState = GameFinishStates.Null;
			// Skipping the credits quits into the current scene again, in fighting mode.
			owner.gameCtrl.Quit(GameSceneCtrl.GetCurrentScene(), SceneState.ForFighting);
			return true;
		}
	}

	// 射击练习: 每回合在限定时间内打靶达到目标分 (规则在 ShootPracticeCtrl)
	public class SPState : State<GameCtrlEntity>
	{
		public static readonly SPState Instance = new SPState();

		public override void Enter(GameCtrlEntity owner)
		{
			owner.m_dGCEdata.m_sCurSpState = SPstates.Null; // 第一回合在射击界面启动后 (下一帧) 开始
			// The bet is read from the shoot-practice UI before the gun and the player are set up.
			ShootPracticeCtrl.InitSP(UI.uiShootPracticeCreator.GetBetNumber());
			owner.gameCtrl.GenereSpGun();
			EnterMiniGame(owner, MyCtrlPlayerStates.ShootPracticeState.Instance);
			// The target at index Count / 2 (2 of 5) gives the aim point through its child named
			// Body; Find returns null if that child is missing, and the line then throws.
			StandAt(owner, MiniGameCtrl.GetInstance().shootPractice, ShootPracticeCtrl.shootTargets[ShootPracticeCtrl.shootTargets.Count / 2].transform.Find("Body").position);
			UI.uiCommon.Show(UICommonType.UICamerRotate, null); // 射击中可拖屏转视角
			UI.uiShootPracticeCreator.SetCurrentWindow(ShootPracticeWindows.Shooting, UIWindows.PlayingUI);
		}

		void StartRound(GameCtrlEntity owner)
		{
			// The round-time flag is cleared before the round is shown, so Execute does not end
			// the new round at once.
			owner.m_dGCEdata.m_sCurSpState = SPstates.Shooting;
			owner.gameCtrl.SetRoundTimeOver(false);
			UI.uiShootPracticeCreator.ShowShootingRound();
			UI.uiShootPracticeCreator.ResetRoundTimeLeft(ShootPracticeCtrl.GetRoundTime());
			UI.uiShootPracticeCreator.SetRoundEnable(true);
			UI.uiShootPracticeCreator.UpdateScore();
		}

		void GameOver(GameCtrlEntity owner)
		{
			owner.m_dGCEdata.m_sCurSpState = SPstates.GameOver;
			// Winnings are calculated here, whether the game ended by a failed round, by the last
			// round, or by giving up.
			ShootPracticeCtrl.Calculate();
			UI.uiShootPracticeCreator.SetRoundEnable(false);
			UI.uiShootPracticeCreator.SetCurrentWindow(ShootPracticeWindows.GameOver, UIWindows.PlayingUI);
		}

		public override void Execute(GameCtrlEntity owner)
		{
			// The first Execute after Enter starts round one.
			if (owner.m_dGCEdata.m_sCurSpState == SPstates.Null)
				StartRound(owner);
			if (owner.m_dGCEdata.m_sCurSpState != SPstates.Shooting)
				return;
			// Targets move only while the sub-state is Shooting.
			ShootPracticeCtrl.UpdateTarget(Time.deltaTime);
			// A round ends only when the game control reports its time as over.
			if (!owner.gameCtrl.GetRoundTimeOver())
				return;
			// A failed round ends the game at once.
			if (!ShootPracticeCtrl.IsRoundPassed())
			{
				GameOver(owner);
				return;
			}
			ShootPracticeCtrl.SetNextRound();
			// Once the round number is above 10 after advancing, the game ends; otherwise the next
			// round starts.
			if (ShootPracticeCtrl.currentRound > 10)
				GameOver(owner);
			else
				StartRound(owner);
		}

		public override bool OnMessage(GameCtrlEntity owner, Telegram msg)
		{
			switch (msg.Msg)
			{
			case FSMMessageType.GameShootPracticeHitSuccess:
				// HitTarget runs before the score, headshot and combo displays; the combo popup
				// shows only when comboNum is above 1.
				ShootPracticeCtrl.HitTarget();
				UI.uiShootPracticeCreator.ShowScoreAdd();
				if (ShootPracticeCtrl.lastHeadshot)
					UI.uiShootPracticeCreator.ShowHeadshot();
				if (ShootPracticeCtrl.comboNum > 1)
					UI.uiShootPracticeCreator.ShowCombos();
				UI.uiShootPracticeCreator.UpdateScore();
				return true;
			case FSMMessageType.GameShootPracticeGiveUp:
				// Giving up goes through GameOver, so it is scored like any other end.
				GameOver(owner);
				return true;
			case FSMMessageType.GameShootPracticeLeave:
				owner.m_dGCEdata.m_sCurSpState = SPstates.Null;
				// The targets are lowered before the window is hidden and play goes back to
				// normal.
				ShootPracticeCtrl.SetTargetDown();
				LeaveMiniGame(owner, UI_Manage_Message.UMM_ShootPractice_Hide);
				return true;
			}
			return false;
		}
	}

	// 快速拔枪: 等待 -> 开火信号 -> 先点屏幕者胜
	public class QDState : State<GameCtrlEntity>
	{
		public static readonly QDState Instance = new QDState();
		/// <summary>
		/// One countdown is reused: the ready delay, then the fire window, then a 2-second pause
		/// after each round.
		/// </summary>
		private float timer;

		public override void Enter(GameCtrlEntity owner)
		{
			QuickDrawCtrl.InitQD(UI.uiQuickDrawCreator.GetBetNumber());
			// winNumber is zeroed after InitQD.
			QuickDrawCtrl.winNumber = 0;
			owner.gameCtrl.GenereQdGun();
			EnterMiniGame(owner, MyCtrlPlayerStates.QuickDrawState.Instance);
			// The aim point is one unit above the enemy's start point.
			StandAt(owner, MiniGameCtrl.GetInstance().quickDraw, QuickDrawPosCtrl.GetInstance().EnemyStartPos.position + Vector3.up);
			UI.uiQuickDrawCreator.SetCurrentWindow(QuickDrawWindows.Shooting, UIWindows.PlayingUI);
			// Round one starts straight from Enter; shoot practice instead waits for Execute.
			StartRound(owner);
		}

		void StartRound(GameCtrlEntity owner)
		{
			owner.m_dGCEdata.m_sCurQdState = QDstates.WaitEnemy;
			// The enemy is spawned here, and WaitEnemy then polls GetGenerateEnemySuccess until it
			// exists.
			owner.gameCtrl.GenerateDrawEnemy(QuickDrawCtrl.currentRound);
			UI.uiQuickDrawCreator.ShowShootingRound();
			UI.uiQuickDrawCreator.UpdateShowingState();
		}

		void GameOver(GameCtrlEntity owner)
		{
			owner.m_dGCEdata.m_sCurQdState = QDstates.GameOver;
			QuickDrawCtrl.Calculate();
			UI.uiQuickDrawCreator.SetCurrentWindow(QuickDrawWindows.GameOver, UIWindows.PlayingUI);
		}

		public override void Execute(GameCtrlEntity owner)
		{
			GameCtrlEntityData data = owner.m_dGCEdata;
			// The timer ticks every frame in every sub-state, and each sub-state sets it before it
			// depends on it.
			timer -= Time.deltaTime;
			switch (data.m_sCurQdState)
			{
			case QDstates.WaitEnemy:
				if (owner.gameCtrl.GetGenerateEnemySuccess())
				{
					// Entering Ready starts the waiting time, shows the ready prompt, and puts the
					// red marker over the enemy's neck.
					data.m_sCurQdState = QDstates.Ready;
					timer = QuickDrawCtrl.GetWaitingTime();
					UI.uiQuickDrawCreator.ShowReady();
					// 可左右移动; 对手头上的标记: 红色还不能开枪, 开火时变绿
					UI.uiQuickDrawCreator.SetMyJoystickEnable(true);
					UI.uiQuickDrawCreator.SetCanShootUiTarget(owner.gameCtrl.GetQdEnemyPlayer().Neck, UI.uiCamera, owner.gameCtrl.cameraCtrl.MainCamera);
					UI.uiQuickDrawCreator.SetCanShootUiCanShoot(false);
					UI.uiQuickDrawCreator.SetCanShootUiActive(true);
				}
				break;
			case QDstates.Ready:
				// Any touch before the fire signal loses the round.
				if (InputPool.TouchedScreen)
				{
					// 抢先拔枪算失败
					UI.uiQuickDrawCreator.ShowMissShoot();
					EndRound(owner, false);
				}
				else if (timer <= 0 && QuickDrawCtrl.GetQuickDrawMoveState(owner.gameCtrl.GetQdEnemyPlayer().m_player) == QuickDrawAiMoveState.MoveFinish)
				{
					// 对手走完了步子, 拔枪
					data.m_sCurQdState = QDstates.Fire;
					// Fire begins only when both the waiting time has run out and the enemy's walk
					// is finished, so whichever comes later sets the moment.
					timer = QuickDrawCtrl.GetShootWaitingTime();
					UI.uiQuickDrawCreator.ShowShootingFire();
					UI.uiQuickDrawCreator.SetCanShootUiCanShoot(true);
				}
				break;
			case QDstates.Fire:
				// A touch inside the fire window wins the round, and the enemy plays its die
				// animation.
				if (InputPool.TouchedScreen)
				{
					UI.uiQuickDrawCreator.ShowShootingSuccess();
					owner.gameCtrl.GetQdEnemyPlayer().animationCtrl.Play("die", 1, 0.1f, false);
					EndRound(owner, true);
				}
				else if (timer <= 0)
				{
					// If the window runs out first, the player plays the die animation and the
					// round is lost.
					UI.uiQuickDrawCreator.ShowShootingFailed();
					owner.gameCtrl.myPlayer.animationCtrl.Play("die", 1, 0.1f, false);
					EndRound(owner, false);
				}
				break;
			case QDstates.RoundOver:
				// Waits out the 2 seconds that EndRound set before the enemy is removed.
				if (timer > 0)
					break;
				owner.gameCtrl.DestroyQdEnemyPlayer();
				// IsGameFinished chooses between scoring the game and starting another round with
				// a new enemy.
				if (QuickDrawCtrl.IsGameFinished())
					GameOver(owner);
				else
					StartRound(owner);
				break;
			}
		}

		void EndRound(GameCtrlEntity owner, bool win)
		{
			// Only a win advances the round number; after a loss the same round is fought again.
			QuickDrawCtrl.SetCurRoundMyWin(win);
			if (win)
				QuickDrawCtrl.SetNextRound();
			owner.m_dGCEdata.m_sCurQdState = QDstates.RoundOver;
			timer = 2f;
			// Movement and the shoot marker are switched off for the pause between rounds.
			UI.uiQuickDrawCreator.SetMyJoystickEnable(false);
			UI.uiQuickDrawCreator.SetCanShootUiActive(false);
		}

		public override bool OnMessage(GameCtrlEntity owner, Telegram msg)
		{
			switch (msg.Msg)
			{
			case FSMMessageType.GameQuickDrawGiveUp:
				// EndRound records the loss and clears the joystick and marker before the enemy is
				// removed and the game is scored.
				EndRound(owner, false);
				owner.gameCtrl.DestroyQdEnemyPlayer();
				GameOver(owner);
				return true;
			case FSMMessageType.GameQuickDrawRetry:
				// Retry removes the enemy, opens the entry window on the QuickDraw UI, and hands
				// control to PlayingState.
				owner.gameCtrl.DestroyQdEnemyPlayer();
				UI.uiQuickDrawCreator.SetCurrentWindow(QuickDrawWindows.Ready2Enter, UIWindows.QuickDrawUI);
				owner.GetFSM().ChangeState(PlayingState.Instance);
				return true;
			case FSMMessageType.GameQuickDrawLeave:
				owner.gameCtrl.DestroyQdEnemyPlayer();
				// The sub-state goes back to Null before leaving.
				owner.m_dGCEdata.m_sCurQdState = QDstates.Null;
				LeaveMiniGame(owner, UI_Manage_Message.UMM_QuickDraw_Hide);
				return true;
			}
			return false;
		}
	}

	// 骑马比赛: 骑到终点, 按用时给奖牌
	public class HRState : State<GameCtrlEntity>
	{
		public static readonly HRState Instance = new HRState();
		private float timer;

		public override void Enter(GameCtrlEntity owner)
		{
			owner.m_dGCEdata.m_sCurHrState = HRstates.Ready;
			// A one-second Ready delay comes before Go.
			timer = 1f;
			HorseRideCtrl.InitHR(UI.uiHorseRideCreator.GetBetNumber());
			MyCtrlPlayer ctrl = owner.gameCtrl.m_pCtrlPlayer;
			// The player is mounted only when not already riding and a horse can be ridden.
			if (!ctrl.IsRiding() && ctrl.CanRideHorse())
				owner.gameCtrl.SetPlayerOnHorse();
			ctrl.GetMovePlayer().SetPosition(MiniGameCtrl.GetInstance().horseRide.position); // 每次都从起点出发 (重玩时人在终点)
			// Horse sprint is recovered at the start of every race.
			ctrl.RecoverHorseSprint();
			// The player stays in MiniGameState until Go, then switches to RidingState.
			EnterMiniGame(owner, MyCtrlPlayerStates.MiniGameState.Instance);
			MiniGameCtrl.GetInstance().EnableEffect(Effects.HorseRideEffect);
			UI.uiHorseRideCreator.SetCurrentWindow(HorseRideWindows.Riding, UIWindows.PlayingUI);
			UI.uiHorseRideCreator.ShowReady();
		}

		public override void Execute(GameCtrlEntity owner)
		{
			GameCtrlEntityData data = owner.m_dGCEdata;
			switch (data.m_sCurHrState)
			{
			case HRstates.Ready:
				timer -= Time.deltaTime;
				if (timer > 0)
					break;
				data.m_sCurHrState = HRstates.Riding;
				UI.uiHorseRideCreator.ShowGo();
				UI.uiHorseRideCreator.StartRideTime();
				owner.gameCtrl.m_pCtrlPlayer.GetFSM().ChangeState(MyCtrlPlayerStates.RidingState.Instance);
				break;
			case HRstates.Riding:
				GameObject dest = MiniGameCtrl.GetInstance().horseRideEffect;
				// The end marker counts only while it is active, and coming within 3 units of it
				// finishes the race.
				if (dest.active && (dest.transform.position - owner.gameCtrl.m_pCtrlPlayer.GetPosition()).magnitude < 3f)
					Arrive(owner);
				break;
			}
		}

		// 到达终点: 按用时结算 (HorseRideCtrl)
		void Arrive(GameCtrlEntity owner)
		{
			owner.m_dGCEdata.m_sCurHrState = HRstates.GameOver;
			UI.uiHorseRideCreator.ArriveDestination();
			HorseRideCtrl.Calculate(UI.uiHorseRideCreator.GetCostTime());
			// Player control stops at the line by going back to MiniGameState.
			owner.gameCtrl.m_pCtrlPlayer.GetFSM().ChangeState(MyCtrlPlayerStates.MiniGameState.Instance);
			MiniGameCtrl.GetInstance().DisableEffect(Effects.HorseRideEffect);
			UI.uiHorseRideCreator.SetCurrentWindow(HorseRideWindows.GameOver, UIWindows.PlayingUI);
		}

		public override bool OnMessage(GameCtrlEntity owner, Telegram msg)
		{
			switch (msg.Msg)
			{
			case FSMMessageType.GameHorseRideGiveUp:
				// Giving up sets GiveUp and then runs the same scoring and game-over window as
				// Arrive, but leaves the player state as it is.
				HorseRideCtrl.GiveUp = true;
				owner.m_dGCEdata.m_sCurHrState = HRstates.GameOver;
				UI.uiHorseRideCreator.ArriveDestination();
				HorseRideCtrl.Calculate(UI.uiHorseRideCreator.GetCostTime());
				MiniGameCtrl.GetInstance().DisableEffect(Effects.HorseRideEffect);
				UI.uiHorseRideCreator.SetCurrentWindow(HorseRideWindows.GameOver, UIWindows.PlayingUI);
				return true;
			case FSMMessageType.GameHorseRideLeave:
				// The sub-state goes back to Null before leaving.
				owner.m_dGCEdata.m_sCurHrState = HRstates.Null;
				LeaveMiniGame(owner, UI_Manage_Message.UMM_HorseRide_Hide);
				return true;
			}
			return false;
		}
	}

	// 飞镖 301: 规则在 DartCtrl, 这里负责输入, 界面和进出
	public class DartState : State<GameCtrlEntity>
	{
		public static readonly DartState Instance = new DartState();

		public override void Enter(GameCtrlEntity owner)
		{
			// Darts start in Shooting right away, with no ready delay.
			owner.m_dGCEdata.m_sCurDartState = Dartstates.Shooting;
			DartCtrl.InitDart(UI.uiDartCreator.GetBetNumber(), UI.uiDartCreator.GetPlayerNumber());
			// The touch-end flag is cleared on entry, so only touches that end after entry throw a
			// dart.
			InputPool.IsTouchEnd = false;
			EnterMiniGame(owner, MyCtrlPlayerStates.MiniGameState.Instance);
			UI.uiDartCreator.SetCurrentWindow(DartWindows.Shooting, UIWindows.PlayingUI);
			UI.uiDartCreator.ShowShootingRound();
		}

		public override void Execute(GameCtrlEntity owner)
		{
			// Each ended touch throws exactly one dart, and the flag is cleared at once so a touch
			// never throws twice.
			if (owner.m_dGCEdata.m_sCurDartState != Dartstates.Shooting || !InputPool.IsTouchEnd)
				return;
			InputPool.IsTouchEnd = false;
			DartScoreState state = DartCtrl.ShootDart(InputPool.TouchScreenPos);
			UI.uiDartCreator.ShowCurrentScore();
			// A finish for either side ends the game. Any other state except Shooting means the
			// turn is over, so the round score shows and play passes on.
			if (state == DartScoreState.red_Game_Finish || state == DartScoreState.blue_Game_Finish)
				GameOver(owner);
			else if (state != DartScoreState.Shooting)
			{
				// 三镖投完或爆镖: 换人或下一回合
				UI.uiDartCreator.ShowRoundScore();
				DartCtrl.NextTurn();
				UI.uiDartCreator.ShowShootingRound();
			}
			UI.uiDartCreator.UpdateShootingScore(); // 换人或下一回合之后, 回合数才对
		}

		void GameOver(GameCtrlEntity owner)
		{
			owner.m_dGCEdata.m_sCurDartState = Dartstates.GameOver;
			UI.uiDartCreator.SetCurrentWindow(DartWindows.GameOver, UIWindows.PlayingUI);
		}

		public override bool OnMessage(GameCtrlEntity owner, Telegram msg)
		{
			switch (msg.Msg)
			{
			case FSMMessageType.GameDartGiveUp:
				// Giving up sets the flag and scores before the game-over window opens.
				DartCtrl.GiveUp = true;
				DartCtrl.Calculate();
				GameOver(owner);
				return true;
			case FSMMessageType.GameDartLeave:
				// The sub-state goes back to Null before leaving.
				owner.m_dGCEdata.m_sCurDartState = Dartstates.Null;
				LeaveMiniGame(owner, UI_Manage_Message.UMM_Dart_Hide);
				return true;
			}
			return false;
		}
	}

	// 21点: 牌局由主角的状态处理, 这里负责进出
	public class TwentyOneState : State<GameCtrlEntity>
	{
		public static readonly TwentyOneState Instance = new TwentyOneState();

		public override void Enter(GameCtrlEntity owner)
		{
			owner.m_dGCEdata.m_sCurToState = TwentyOnestates.Playing;
			// WinNumber is cleared on entry; giving up clears it again, while Leave keeps it.
			TwentyOneCtrl.WinNumber = 0;
			// The card round itself runs in the player's FSM, starting in the bet state.
			EnterMiniGame(owner, MyCtrlPlayerStates.TwentyOneBetState.Instance);
			UI.HandleMessage(UI_Manage_Message.UMM_TwentyOne_Show, new UIToPara(TwentyOneWindows.Playing_Bet, UIWindows.PlayingUI));
		}

		public override bool OnMessage(GameCtrlEntity owner, Telegram msg)
		{
			switch (msg.Msg)
			{
			case FSMMessageType.GameTwentyOneGiveUp:
				TwentyOneCtrl.WinNumber = 0;
				owner.m_dGCEdata.m_sCurToState = TwentyOnestates.Null;
				LeaveMiniGame(owner, UI_Manage_Message.UMM_TwentyOne_Hide);
				return true;
			case FSMMessageType.GameTwentyOneLeave:
				owner.m_dGCEdata.m_sCurToState = TwentyOnestates.Null;
				LeaveMiniGame(owner, UI_Manage_Message.UMM_TwentyOne_Hide);
				return true;
			}
			return false;
		}
	}

	// 新手教程: 移动 -> 射击 -> 商店买枪 -> 击杀 -> 拾取 -> 地图用血 -> 叫马 -> 骑马 -> 去城镇
	public class TutorialState : State<GameCtrlEntity>
	{
		public static readonly TutorialState Instance = new TutorialState();
		/// <summary>
		/// These fields belong to the single instance, and SetStep resets line and timer whenever
		/// the step changes.
		/// </summary>
		private UIPlayingTutorialStep step;
		private float timer;
		private int line;
		private Vector3 startPos;

		void SetStep(GameCtrlEntity owner, UIPlayingTutorialStep newStep)
		{
			step = newStep;
			line = 0;
			// Every step change sets the sub-state back to HUD, even when it was Store or Map, and
			// restarts a 2-second timer.
			owner.m_dGCEdata.m_sCurTutorialState = TutorialStates.HUD;
			timer = 2f;
			UI.uiPlayingUICreator.SetTutorialStep(newStep);
			UI.uiCommon.uiTutorial.SetTutorialShow(newStep);
		}

		public override void Exit(GameCtrlEntity owner)
		{
			// The tutorial overlay is hidden whichever way the state is left, including through
			// BackToPlaying or ChangeState.
			UI.uiCommon.uiTutorial.Hide();
		}

		public override void Enter(GameCtrlEntity owner)
		{
			// The starting position is kept for the first step's distance check.
			startPos = owner.gameCtrl.m_pCtrlPlayer.GetPosition();
			SetStep(owner, UIPlayingTutorialStep.Setp_MoveToDest);
		}

		public override void Execute(GameCtrlEntity owner)
		{
			GameCtrl gameCtrl = owner.gameCtrl;
			timer -= Time.deltaTime;
			switch (step)
			{
			case UIPlayingTutorialStep.Setp_MoveToDest:
				// Moving more than 5 units from where the tutorial began passes the first step.
				if ((gameCtrl.m_pCtrlPlayer.GetPosition() - startPos).magnitude > 5f)
					SetStep(owner, UIPlayingTutorialStep.Setp_ShootEnemy);
				break;
			case UIPlayingTutorialStep.Setp_ShootEnemy:
			case UIPlayingTutorialStep.Step_UseKnifeAttack:
				// The knife step shares this check. A dead mission target moves on; otherwise,
				// while the store lesson is not done, a player who cannot reload and whose gun has
				// bulletsNum 0 or less is sent to the store.
				if (gameCtrl.m_MissionEntity.GetTargetPlayer() != null && gameCtrl.m_MissionEntity.GetTargetPlayer().m_player.IsDead())
					SetStep(owner, UIPlayingTutorialStep.Step_EnemyDied);
				else if (!GameDataSave.TutorialStoreFinshed && !gameCtrl.myPlayer.CanReloadBullets()
					&& GunLoader.GetGunRealtimeData(MyPlayerLoader.GetMyPlayerRealtimeData().gun_kind_ID).bulletsNum <= 0)
					SetStep(owner, UIPlayingTutorialStep.Step_WaitingClickStore);
				break;
			case UIPlayingTutorialStep.Step_EnemyDied:
				// The death step stays up for the 2 seconds that SetStep set.
				if (timer <= 0)
					SetStep(owner, UIPlayingTutorialStep.Step_GoPickDrops);
				break;
			case UIPlayingTutorialStep.Step_GoPickDrops:
				// Pickup is done when the mission's drop list is empty.
				if (MissionCtrl.GetInstance().dropItems.Count == 0)
					SetStep(owner, UIPlayingTutorialStep.Step_GetBlood);
				break;
			case UIPlayingTutorialStep.Step_RidingHorse:
				// The sprint press is latched with |=, so a press before the 2-second timer runs
				// out still counts.
				owner.m_dGCEdata.tutorialHasPressHorseSprint |= InputPool.buttonHorseSprint;
				if (owner.m_dGCEdata.tutorialHasPressHorseSprint && timer <= 0)
					SetStep(owner, UIPlayingTutorialStep.Step_WalkingToTown);
				break;
			case UIPlayingTutorialStep.Step_WalkingToTown:
				// 走进城镇: 说完几句后教程结束, 回到正常游戏
				if (timer > 0)
					break;
				if (++line < 4)
				{
					timer = 2f;
					UI.uiCommon.uiTutorial.SetTutorialShow(step, line);
				}
				else
				{
					// BackToPlaying switches the state, which runs Exit and hides the overlay.
					GameCtrl.FinishedTutorial();
					owner.m_dGCEdata.m_sCurTutorialState = TutorialStates.Finished;
					BackToPlaying(owner);
				}
				break;
			}
		}

		public override bool OnMessage(GameCtrlEntity owner, Telegram msg)
		{
			switch (msg.Msg)
			{
			case FSMMessageType.ClickedButtonStore:
				// Store clicks drive the shop tutorial through its steps: weapon, scroll, equip,
				// then back.
				owner.m_dGCEdata.m_sCurTutorialState = TutorialStates.Store;
				UI.uiShopCreator.SetTutorialStep(UIShopTutorialStep.Step_WaitingClickWeapon);
				return true;
			case FSMMessageType.ClickedButtonWeapon:
				UI.uiShopCreator.SetTutorialStep(UIShopTutorialStep.Step_ScrollWeapon);
				return true;
			case FSMMessageType.WeaponlistKnifeReached:
				// Reaching the knife in the list is taken with no change.
				return true;
			case FSMMessageType.ClickedButtonEquiped:
				UI.uiShopCreator.SetTutorialStep(UIShopTutorialStep.Step_WaitingClickBack);
				return true;
			case FSMMessageType.ClickedShopBack:
				UI.uiShopCreator.SetTutorialStep(UIShopTutorialStep.Step_Recover);
				// Once the store lesson is marked done, the out-of-bullets check no longer sends
				// the player back to the store.
				GameDataSave.TutorialStoreFinshed = true;
				SetStep(owner, UIPlayingTutorialStep.Step_UseKnifeAttack);
				return true;
			case FSMMessageType.ClickedButtonMap:
				if (step != UIPlayingTutorialStep.Step_GetBlood)
					return true; // 地图只在用血瓶这一步教
				// The Map sub-state marks that the map lesson has started, and ClickedMapBack
				// checks for it.
				owner.m_dGCEdata.m_sCurTutorialState = TutorialStates.Map;
				MonoInstance<UI_Map>.instance.SetTutorialStep(UIMapTutorialStep.Step_ClickUseBlood);
				return true;
			case FSMMessageType.ClickedMapBack:
				// Closing the map counts only after the map lesson has started; other closes are
				// taken and ignored.
				if (owner.m_dGCEdata.m_sCurTutorialState != TutorialStates.Map)
					return true;
				MonoInstance<UI_Map>.instance.SetTutorialStep(UIMapTutorialStep.Step_Recoiver);
				GameDataSave.TutorialMapFinshed = true;
				SetStep(owner, UIPlayingTutorialStep.Step_CallHorse);
				return true;
			case FSMMessageType.ClickedRideHorse:
				// Any ride click moves the tutorial to the riding step, whatever step it is on.
				GameDataSave.TutorialHasRideHorse = true;
				SetStep(owner, UIPlayingTutorialStep.Step_RidingHorse);
				return true;
			case FSMMessageType.GameAcceptedMission:
				// 走到城镇接了任务, 教程结束
				GameCtrl.FinishedTutorial();
				owner.m_dGCEdata.m_sCurTutorialState = TutorialStates.Finished;
				// The mission text is refreshed before returning to PlayingState.
				UI.uiPlayingUICreator.UpdateMissionDescribeState();
				owner.GetFSM().ChangeState(PlayingState.Instance);
				return true;
			}
			return false;
		}
	}
}
