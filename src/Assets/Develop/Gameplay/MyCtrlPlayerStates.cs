/*
 * Holds the player's state-machine states as shared singletons plus the blackjack helpers.
 * GlobalState handles the messages common to all states, while the current state reads the values
 * InputPool copied for the frame. All states share one countdown, shootWaitTime, which GlobalState
 * lowers each Execute; ReloadState uses it as the reload timer and ShootPracticeState as a 0.3 s
 * shot delay. Blackjack runs Bet, then Insurance when the dealer shows an ace, then Hand, then
 * Over, driven by UI messages, and FinishHand closes every hand.
 */
using UnityEngine;

// 主角的状态: 初始, 步行, 骑马, 换弹, 死亡/复活, 小游戏中
public static class MyCtrlPlayerStates
{
	static UI_TwentyOne_Creator TwentyOneUI { get { return UI_Manage.GetInstance().uiTwentyOneCreator; } }

	// 所有状态共有: 武器切换, 换弹, 死亡, 下马, 射击间隔, 触发区
	public class GlobalState : State<MyCtrlPlayer>
	{
		public static readonly GlobalState Instance = new GlobalState();

		public override void Execute(MyCtrlPlayer owner)
		{
			// Not clamped, so it goes negative; every reader only checks whether it is above zero.
			owner.m_dMyCtrlPlayerData.shootWaitTime -= Time.deltaTime;
			// Collider checks need a built model and stop while dead, since DieState sets the dead
			// flag.
			if (owner.ctrlPlayer.Root != null && !GameCtrl.GetInstance().GetIsPlayerDead())
				owner.CheckColliders();
		}

		public override bool OnMessage(MyCtrlPlayer owner, Telegram msg)
		{
			switch (msg.Msg)
			{
			case FSMMessageType.MyCtrl_ChangedWeapon:
				// Reverting cancels a reload in progress, so the old gun's timer does not end in a
				// refill of the newly chosen gun.
				if (owner.GetFSM().IsInState(ReloadState.Instance))
					owner.GetFSM().RevertToPreviousState();
				owner.ctrlPlayer.UpdateBullets();
				return true;
			case FSMMessageType.MyCtrl_ReloadBullets:
				// Ignoring the request while already reloading keeps repeated presses from
				// restarting the timer; a full clip, an empty pack or the knife also block it.
				if (owner.ctrlPlayer.CanReloadBullets() && !owner.GetFSM().IsInState(ReloadState.Instance))
					owner.GetFSM().ChangeState(ReloadState.Instance);
				return true;
			case FSMMessageType.MyCtrl_Die:
				owner.GetFSM().ChangeState(DieState.Instance);
				return true;
			case FSMMessageType.MyCtrl_RunWithoutHorse:
			case FSMMessageType.Mission_Giveuped:
				owner.SetPlayerOffHorse();
				return true;
			}
			// Returning false reports that the message was not handled here.
			return false;
		}
	}

	// 等待模型生成
	public class InitialState : State<MyCtrlPlayer>
	{
		public static readonly InitialState Instance = new InitialState();

		public override void Execute(MyCtrlPlayer owner)
		{
			// Root is set by Player.SetPlayerBones, so the player stays here until the model is
			// built and is not riding.
			if (owner.ctrlPlayer.Root != null && !owner.IsRiding())
				owner.GetFSM().ChangeState(NormalState.Instance);
		}
	}

	// 步行: 摇杆移动, 开枪, 换弹, 上马
	public class NormalState : State<MyCtrlPlayer>
	{
		public static readonly NormalState Instance = new NormalState();

		public override void Execute(MyCtrlPlayer owner)
		{
			owner.UpdateAimedTarget();
			owner.MoveByRock(false);
			if (InputPool.Shoot)
				owner.Shoot();
			if (InputPool.Reload)
				owner.HandleMessage(new Telegram(owner.ID(), FSMMessageType.MyCtrl_ReloadBullets, null, Time.frameCount));
			if (InputPool.OnHorse && owner.CanRideHorse())
				GameCtrl.GetInstance().SetPlayerOnHorse();
		}
	}

	// 骑马: 摇杆控制马, 冲刺, 开枪, 下马
	public class RidingState : State<MyCtrlPlayer>
	{
		public static readonly RidingState Instance = new RidingState();

		public override void Execute(MyCtrlPlayer owner)
		{
			owner.UpdateAimedTarget();
			// The held sprint button is passed raw; the horse timer decides whether sprinting is
			// still allowed this frame.
			bool sprint = owner.m_dMyCtrlPlayerData.m_tHorseTimeCtrl.UpdateSprint(InputPool.buttonHorseSprint);
			owner.MoveByRock(sprint);
			if (InputPool.Shoot)
				owner.Shoot();
			// The same latched OnHorse button that mounts in NormalState dismounts here.
			if (InputPool.OnHorse)
				owner.SetPlayerOffHorse();
		}
	}

	// 换弹: 等待换弹时间, 从背包补满弹夹
	public class ReloadState : State<MyCtrlPlayer>
	{
		public static readonly ReloadState Instance = new ReloadState();

		public override void Enter(MyCtrlPlayer owner)
		{
			GunOriData gunData = owner.ctrlPlayer.GetCurrentGunData();
			// Reuses the shared shot countdown as the reload timer.
			owner.m_dMyCtrlPlayerData.shootWaitTime = gunData.reload_time;
			owner.ctrlPlayer.animationCtrl.PlayLayer1("reload");
		}

		public override void Execute(MyCtrlPlayer owner)
		{
			owner.MoveByRock(false);
			// Walking is still allowed during the reload; the refill waits until the timer reaches
			// zero.
			if (owner.m_dMyCtrlPlayerData.shootWaitTime > 0)
				return;
			int gunID = MyPlayerLoader.GetMyPlayerRealtimeData().gun_kind_ID;
			GunOriData gunData = GunLoader.GetGunOriData(gunID);
			GunRealtimeData gunRealtime = GunLoader.GetGunRealtimeData(gunID);
			int pack = Player.GetPackBullets(gunData);
			// Moves as many rounds as fit, limited by the pack. Example: capacity 6, clip 2, pack
			// 10 gives take 4, clip 6, pack 6; with pack 3, take 3 leaves the clip at 5 and the
			// pack at 0.
			int take = Mathf.Min((int)gunData.bullet_num - gunRealtime.bulletsNum, pack);
			gunRealtime.bulletsNum += take;
			Player.SetPackBullets(gunData, pack - take);
			owner.ctrlPlayer.UpdateBullets();
			owner.ctrlPlayer.animationCtrl.StopAnimationLayer1();
			// Returns to whichever state started the reload, such as walking or riding.
			owner.GetFSM().RevertToPreviousState();
		}
	}

	// 死亡: 显示复活界面, 复活成功后回到步行
	public class DieState : State<MyCtrlPlayer>
	{
		public static readonly DieState Instance = new DieState();

		public override void Enter(MyCtrlPlayer owner)
		{
			// Dismounts before the dead flag is set, so the death animation plays on foot.
			owner.SetPlayerOffHorse();
			GameCtrl.GetInstance().SetIsPlayerDead(true);
			owner.ctrlPlayer.animationCtrl.Play("die", 1, 0.2f, false);
			if (MissionCtrl.IsInMission()) // 任务中死亡: 任务失败 (重试/复活)
				UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MissionRelate_Show, new UIMissionRelatePara(MissionRelateWindows.MissionFailed_RetryContinue, UIWindows.PlayingUI));
			else
				UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_DiedRecover_Show, UIWindows.PlayingUI);
		}

		public override bool OnMessage(MyCtrlPlayer owner, Telegram msg)
		{
			// A repeated MyCtrl_Die is reported as handled and changes nothing; any other message
			// returns false.
			if (msg.Msg != FSMMessageType.MyCtrl_RecoverSuccess)
				return msg.Msg == FSMMessageType.MyCtrl_Die;
			GameCtrl.GetInstance().SetIsPlayerDead(false);
			owner.ctrlPlayer.PlayIdle();
			UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateBlood();
			UI_Manage.GetInstance().uiPlayingUICreator.CheckBloodHints();
			// Always returns to walking, even if the player had been riding before dying.
			owner.GetFSM().ChangeState(NormalState.Instance);
			return true;
		}
	}

	// 小游戏中: 不能自由行动 (飞镖/骑马比赛等由小游戏控制)
	public class MiniGameState : State<MyCtrlPlayer>
	{
		public static readonly MiniGameState Instance = new MiniGameState();

		public override void Enter(MyCtrlPlayer owner)
		{
			// Only speed is zeroed; without an Execute here, none of the move, shoot or mount
			// input used by NormalState is read.
			owner.GetMovePlayer().m_dPlayerData.currentSpeed = 0;
		}
	}

	// 射击练习: 原地开枪打靶, 人随拖动的视角转; 准星对着靶子的头/身体才打中, 对着空处不算
	public class ShootPracticeState : State<MyCtrlPlayer>
	{
		public static readonly ShootPracticeState Instance = new ShootPracticeState();

		public override void Execute(MyCtrlPlayer owner)
		{
			Transform cam = GameCtrl.GetInstance().cameraCtrl.transform;
			// The body's yaw follows the camera, so the player turns with the dragged view.
			owner.ctrlPlayer.SetRotation(cam.eulerAngles.y);
			if (!InputPool.Shoot || owner.m_dMyCtrlPlayerData.shootWaitTime > 0)
				return;
			// Fixed 0.3 s between practice shots; no bullets are taken from the clip here.
			owner.m_dMyCtrlPlayerData.shootWaitTime = 0.3f;
			owner.ctrlPlayer.animationCtrl.PlayLayer1("shoot");
			RaycastHit hit;
			ShootTargetCollider target = null;
			// 100 m ray masked to ShootTargetLayer, so only the colliders from
			// MiniGameCtrl.AddTargetCollider can be hit.
			if (Physics.Raycast(cam.position, cam.forward, out hit, 100f, 1 << GameCtrl.ShootTargetLayer))
				target = hit.collider.GetComponent<ShootTargetCollider>();
			if (target != null)
				GameCtrl.GetInstance().ShootPracticeGunHit(target);
		}
	}

	// 快速拔枪: 摇杆左右移动
	public class QuickDrawState : State<MyCtrlPlayer>
	{
		public static readonly QuickDrawState Instance = new QuickDrawState();

		public override void Execute(MyCtrlPlayer owner)
		{
			float x = InputPool.GetRockDirection().x;
			// 0.1 dead zone; past it only the sign of x counts, choosing the right or left speed
			// parameter. Example: x = 0.5 and x = 1 both move right at QuickDrawMoveSpeedR per
			// second.
			if (Mathf.Abs(x) > 0.1f)
				owner.ctrlPlayer.transform.position += owner.ctrlPlayer.transform.right * Mathf.Sign(x)
					* (x > 0 ? ParamData.QuickDrawMoveSpeedR : ParamData.QuickDrawMoveSpeedL) * Time.deltaTime;
		}
	}

	// 21点: 下注后发牌
	public class TwentyOneBetState : State<MyCtrlPlayer>
	{
		public static readonly TwentyOneBetState Instance = new TwentyOneBetState();

		public override bool OnMessage(MyCtrlPlayer owner, Telegram msg)
		{
			if (msg.Msg != FSMMessageType.MyCtrl_TwentyOneFinishBet)
				return false;
			TwentyOneCtrl.StartRound();
			TwentyOneUI.SetWindowState(TwentyOneWindowState.HideBetShowScore);
			TwentyOneUI.UpdateScore(false);
			// A natural 21 on the first two cards ends the hand at once, with no insurance offer.
			if (IsBlackJack(true))
			{
				TwentyOneUI.ShowBlackjack();
				FinishHand(owner);
			}
			else if (TwentyOneCtrl.DealerShowsAce())
			{
				TwentyOneUI.SetWindowState(TwentyOneWindowState.ShowInsurance);
				owner.GetFSM().ChangeState(TwentyOneInsuranceState.Instance);
			}
			else
			{
				owner.GetFSM().ChangeState(TwentyOneHandState.Instance);
			}
			return true;
		}
	}

	// 21点: 庄家明牌是A时买保险
	public class TwentyOneInsuranceState : State<MyCtrlPlayer>
	{
		public static readonly TwentyOneInsuranceState Instance = new TwentyOneInsuranceState();

		public override bool OnMessage(MyCtrlPlayer owner, Telegram msg)
		{
			if (msg.Msg != FSMMessageType.MyCtrl_TwentyOneInsuranceYes && msg.Msg != FSMMessageType.MyCtrl_TwentyOneInsuranceNo)
				return false;
			// Records the choice before the dealer check, so Calculate in FinishHand can settle
			// it.
			TwentyOneCtrl.buyInsurance = msg.Msg == FSMMessageType.MyCtrl_TwentyOneInsuranceYes;
			TwentyOneUI.SetWindowState(TwentyOneWindowState.HideInsurance);
			// If the dealer has blackjack, the hand ends without the player drawing.
			if (TwentyOneCtrl.DealerHasBlackJack())
				FinishHand(owner);
			else
				owner.GetFSM().ChangeState(TwentyOneHandState.Instance);
			return true;
		}
	}

	// 21点: 要牌 / 停牌 / 加倍
	public class TwentyOneHandState : State<MyCtrlPlayer>
	{
		public static readonly TwentyOneHandState Instance = new TwentyOneHandState();

		public override void Enter(MyCtrlPlayer owner)
		{
			TwentyOneUI.SetWindowState(TwentyOneWindowState.ShowHSD);
		}

		public override bool OnMessage(MyCtrlPlayer owner, Telegram msg)
		{
			switch (msg.Msg)
			{
			case FSMMessageType.MyCtrl_TwentyOneHit:
			case FSMMessageType.MyCtrl_TwentyOneDouble:
				// Hit and Double both draw one card; Double then ends the hand below after that
				// single card.
				TwentyOneCtrl.PlayerHit();
				TwentyOneUI.UpdateScore(false);
				if (IsBust())
				{
					TwentyOneUI.ShowBust();
					FinishHand(owner);
				}
				else if (msg.Msg == FSMMessageType.MyCtrl_TwentyOneDouble || GetPoint(true) == 21)
					FinishHand(owner);
				else
					TwentyOneUI.SetWindowState(TwentyOneWindowState.ShowHS);
				return true;
			case FSMMessageType.MyCtrl_TwentyOneStand:
				FinishHand(owner);
				return true;
			}
			return false;
		}
	}

	// 21点: 一局结束, 重来回到下注
	public class TwentyOneOverState : State<MyCtrlPlayer>
	{
		public static readonly TwentyOneOverState Instance = new TwentyOneOverState();

		public override bool OnMessage(MyCtrlPlayer owner, Telegram msg)
		{
			if (msg.Msg != FSMMessageType.MyCtrl_TwentyOneRetry)
				return false;
			TwentyOneUI.SetCurrentWindow(TwentyOneWindows.Playing_Bet, UIWindows.PlayingUI);
			owner.GetFSM().ChangeState(TwentyOneBetState.Instance);
			return true;
		}
	}

	// 庄家补牌, 亮牌, 结算
	static void FinishHand(MyCtrlPlayer owner)
	{
		TwentyOneUI.SetWindowState(TwentyOneWindowState.HideHSD);
		// The dealer draws only when the player has not busted.
		if (!IsBust())
			TwentyOneCtrl.DealerPlay();
		// The dealer's hidden card is revealed before the result is calculated and shown.
		TwentyOneCtrl.dealerShowCards = true;
		TwentyOneCtrl.Calculate();
		TwentyOneUI.UpdateScore(true);
		TwentyOneUI.SetWindowState(TwentyOneWindowState.ShowGameOver);
		owner.GetFSM().ChangeState(TwentyOneOverState.Instance);
	}

	// 最好的点数 (不超过21取大的)
	static int GetPoint(bool player)
	{
		int point1 = 0, point2 = 0;
		bool two = player ? TwentyOneCtrl.GetPlayerPokerPoints(ref point1, ref point2) : TwentyOneCtrl.GetDealerPokerPoints(ref point1, ref point2);
		// When two totals exist, the higher one is used only if it stays at 21 or below. Example:
		// totals 7 and 17 give 17; totals 15 and 25 give 15.
		return two && point2 <= 21 ? Mathf.Max(point1, point2) : point1;
	}

	static bool IsBust()
	{
		return GetPoint(true) > 21;
	}

	static bool IsBlackJack(bool player)
	{
		// A blackjack needs 21 with exactly two cards, so 21 reached by a later hit does not
		// count.
		return GetPoint(player) == 21 && TwentyOneCtrl.GetCardCount(player) == 2;
	}
}
