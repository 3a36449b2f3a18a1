using System;
using System.IO;
using UnityEngine;
using Xunit;

// The five mini-games, each walked to and entered from a returning player's save (tutorial done).
public class MiniGameTests
{
	// Boots on a save with the tutorial done and this gold, enters the fight, shuts the VIP window.
	static void StartFight(int gold)
	{
		Game.Returning(",\"CurrentSceneID_Name\":0,\"Gold_Name\":" + gold);
	}

	// Steers the joystick toward the spot, as a player would by the mini-map, until its Follow button comes; taps it.
	static void WalkTo(Transform spot)
	{
		MyCtrlPlayer player = GameCtrl.GetInstance().m_pCtrlPlayer;
		// The Follow button comes only once the nearest collider is the spot's own.
		Steer(spot, () => player.m_dMyCtrlPlayerData.nearCollider != null && player.m_dMyCtrlPlayerData.nearCollider.transform == spot);
		Game.Tap("buttonFollow");
	}

	static void Steer(Transform spot, Func<bool> there)
	{
		MyCtrlPlayer player = GameCtrl.GetInstance().m_pCtrlPlayer;
		// At most 1000 steps of 0.2 s each, 200 s of play, before giving up.
		for (int i = 0; i < 1000 && !there(); i++)
		{
			Transform cam = GameCtrl.GetInstance().cameraCtrl.transform;
			Vector3 to = spot.position - player.GetPosition();
			// The spot's bearing minus the camera's, because the drag is read relative to the
			// view. An angle of 0 pushes straight up the screen.
			float angle = Mathf.Atan2(to.x, to.z) - Mathf.Atan2(cam.forward.x, cam.forward.z);
			Game.Press("uiJoystick", true);
			Game.Drag("uiJoystick", Mathf.Sin(angle) * 100, Mathf.Cos(angle) * 100);
			EngineRuntime.Run(0.2f);
			Game.Press("uiJoystick", false);
		}
	}

	// Drags the view (a finger on the screen) to aim at the standing target's part (or above it), lifts it, then taps Shoot.
	internal static void ShootAt(string part, float above = 0f)
	{
		CameraTBOrbit orbit = GameCtrl.GetInstance().cameraCtrl.cameraTBOrbit;
		GameObject target;
		do
		{
			// No target stands between rounds. If the game ends here, the test fails rather than
			// waiting forever.
			while ((target = ShootPracticeCtrl.currentShootTarget) == null)
			{
				Assert.Null(EngineRuntime.FindByPath("uiSpGameOver")); // the game is not over
				EngineRuntime.Frame();
			}
			Vector3 point = target.transform.Find(part).position + Vector3.up * above;
			// Aims from the camera's pivot, orbit.height above the player's position.
			Vector3 aim = Quaternion.LookRotation(point - GameCtrl.GetInstance().m_pCtrlPlayer.GetPosition() - Vector3.up * orbit.height).eulerAngles;
			Game.Press("fullscreen", true);
			// Each angle difference divided by dragSpeed gives the drag distance. The pitch
			// difference is taken the other way round from the yaw's.
			Game.Drag("fullscreen", Mathf.DeltaAngle(orbit.yaw, aim.y) / orbit.dragSpeed, Mathf.DeltaAngle(aim.x, orbit.pitch) / orbit.dragSpeed);
			Game.Press("fullscreen", false);
			EngineRuntime.Run(0.3f); // the finger lifted, then Shoot
		} while (target != ShootPracticeCtrl.currentShootTarget);
		// Reached only if the target stayed the same through the wait, so Shoot fires at the one
		// just aimed at.
		Game.Tap("uiSpShooting/buttonShoot");
	}

	[Fact]
	public void ShootPracticeRefusesABetAboveGoldLosesUnshotAndPaysForRoundsPassed()
	{
		StartFight(40);
		WalkTo(MiniGameCtrl.GetInstance().shootPractice);
		Game.Tap("uiSpReady/buttonAccept");
		// The starting bet is 50, as the retry's charge below shows, which is over 40 gold:
		// nothing is taken.
		Assert.Equal(40, GameDataSave.Gold);
		Assert.Equal("金币不足!", Game.Text("uiWordHints/labelWords"));

		GameDataSave.Gold = 1000;
		Game.Tap("uiSpReady/buttonAdd");
		// Add raised the bet to 100.
		Game.Tap("uiSpReady/buttonAccept");
		Assert.Equal(900, GameDataSave.Gold);
		// With no shots for 25 s, the game ends with nothing won.
		EngineRuntime.Run(25f);
		Assert.Equal("0", Game.Text("uiSpGameOver/lWinNum"));

		Game.Tap("uiSpGameOver/buttonRetry");
		Game.Tap("uiSpReady/buttonAccept");
		// Retry goes back to the bet of 50.
		Assert.Equal(850, GameDataSave.Gold);
		// at the range's spot facing it; a shot at the sky while a target stands misses, then a body shot and a headshot
		Transform spot = MiniGameCtrl.GetInstance().shootPractice;
		Assert.True((GameCtrl.GetInstance().m_pCtrlPlayer.GetPosition() - spot.position).magnitude < 0.1f);
		Assert.True(Vector3.Angle(GameCtrl.GetInstance().myPlayer.transform.forward, spot.forward) < 20f);
		ShootAt("Body", 10f);
		// Aiming 10 units above the body misses.
		Assert.Equal("0", Game.Text("uiSpShooting/lCurScore"));
		ShootAt("Body");
		Assert.Equal("10", Game.Text("uiSpShooting/lCurScore"));
		ShootAt("Head");
		// The body scores 10 and the head 22 more: 32 in total.
		Assert.Equal("32", Game.Text("uiSpShooting/lCurScore"));
		Assert.Equal("HEADSHOT", Game.Text("uiHeadshot/labelWords"));
		while (ShootPracticeCtrl.currentRound < 3)
			ShootAt("Body");
		while (EngineRuntime.FindByPath("uiSpGameOver") == null)
			EngineRuntime.Run(1f);
		int win = int.Parse(Game.Text("uiSpGameOver/lWinNum"));
		// Pays 25 per round passed, not counting the current round. Reaching round three gives at
		// least 50.
		Assert.Equal(25 * (ShootPracticeCtrl.currentRound - 1), win);
		Assert.True(win >= 50);
		Game.Tap("uiSpGameOver/buttonLeave");
		Assert.Equal(850 + win, GameDataSave.Gold);
		Assert.True(Game.Shown<UI_PlayingUI>());
	}

	/// <summary>
	/// The duel's current state, as the game keeps it.
	/// </summary>
	static GameCtrlStates.QDstates QdState { get { return GameCtrl.GetInstance().gameCtrlEntity.m_dGCEdata.m_sCurQdState; } }

	// Waits for the duel state, then draws (a tap anywhere on the screen).
	static void DrawAt(GameCtrlStates.QDstates state)
	{
		// Polls in 0.1 s steps, so the draw lands just after the state begins.
		while (QdState != state)
			EngineRuntime.Run(0.1f);
		Game.Press("uiQdShooting/buttonFullScreen", true);
		EngineRuntime.Run(0.1f);
		Game.Press("uiQdShooting/buttonFullScreen", false);
	}

	[Fact]
	public void QuickDrawLosesOnAnEarlyDrawAndPaysByRoundsWon()
	{
		StartFight(1000);
		WalkTo(MiniGameCtrl.GetInstance().quickDraw);
		Game.Tap("uiQdReady/buttonAccept");
		Assert.Equal(900, GameDataSave.Gold);
		// A draw during Ready is early and loses the duel.
		DrawAt(GameCtrlStates.QDstates.Ready);
		// the opponent stands a duel's distance in front of the player, facing him, and is on screen
		Player me = GameCtrl.GetInstance().myPlayer, him = GameCtrl.GetInstance().GetQdEnemyPlayer();
		Vector3 to = him.GetPosition() - me.GetPosition();
		Assert.InRange(to.magnitude, 5f, 15f);
		Assert.True(Vector3.Angle(me.transform.forward, to) < 15f && Vector3.Angle(him.transform.forward, -to) < 15f);
		Vector3 seen = GameCtrl.GetInstance().cameraCtrl.MainCamera.WorldToViewportPoint(him.Neck.position);
		Assert.True(seen.z > 0 && seen.x > 0 && seen.x < 1 && seen.y > 0 && seen.y < 1);
		EngineRuntime.Run(3f);
		Assert.Equal("0", Game.Text("uiQdGameOver/lWinNum"));

		Game.Tap("uiQdGameOver/buttonRetry");
		Game.Tap("uiQdReady/buttonAccept");
		Assert.Equal(800, GameDataSave.Gold);
		// Two draws at Fire win two rounds. A draw at the next Ready is early and ends the game.
		DrawAt(GameCtrlStates.QDstates.Fire);
		DrawAt(GameCtrlStates.QDstates.Fire);
		DrawAt(GameCtrlStates.QDstates.Ready);
		EngineRuntime.Run(3f);
		// Two rounds won on a bet of 100 pay 150, and 800 + 150 = 950.
		Assert.Equal("150", Game.Text("uiQdGameOver/lWinNum"));
		Game.Tap("uiQdGameOver/buttonLeave");
		Assert.Equal(950, GameDataSave.Gold);
		Assert.True(Game.Shown<UI_PlayingUI>());
	}

	[Fact]
	public void HorseRideToTheFinishWinsAMedalPaidInGoldAndARetryRidesAgainFromTheStart()
	{
		StartFight(1000);
		WalkTo(MiniGameCtrl.GetInstance().horseRide);
		Game.Tap("uiHrReady/buttonAccept");
		Assert.Equal(900, GameDataSave.Gold);
		// The ride ends when its game-over window comes, not at a fixed spot.
		Steer(MiniGameCtrl.GetInstance().horseRideEffect.transform, () => EngineRuntime.FindByPath("uiHrGameOver") != null);
		Assert.Equal("干得漂亮！你获得了银牌！", Game.Text("uiHrGameOver/Describe1"));
		Assert.Equal("200", Game.Text("uiHrGameOver/lWinNum"));
		// 900 plus the silver's 200, twice the bet.
		Assert.Equal(1100, GameDataSave.Gold);
		EngineRuntime.Run(0.1f); // its Start (the buttons' listeners) runs on the next frame
		Game.Tap("uiHrGameOver/buttonRetry");
		Game.Tap("uiHrReady/buttonAccept");
		EngineRuntime.Run(2f);
		Assert.Null(EngineRuntime.FindByPath("uiHrGameOver")); // no medal before the ride is ridden again
		// The retry took the bet again: 1100 − 100.
		Assert.Equal(1000, GameDataSave.Gold);
	}

	// Walks through the scene's door to the next one, as the game's exits travel (there and back, so that the
	// next test's start finds the scene history it would in a new process).
	static void GoThrough(GameScenes door)
	{
		WalkTo(SceneInOutPosCtrl.GetInstance().transform.Find(door.ToString()));
		EngineRuntime.Run(10f);
		Assert.Equal(door, GameSceneCtrl.GetCurrentScene());
	}

	// Throws a dart: the finger pressed on the board's screen, dragged to the sector wanted, lifted.
	static void Throw()
	{
		// left is what this player still needs after this turn's darts. Sectors run clockwise from
		// the top, 18° each. A value not in the list (IndexOf −1) aims at −18°, the last sector's
		// angle.
		int left = (DartCtrl.currentPlayerColor == TeamColor.Red ? DartCtrl.redLeftScore : DartCtrl.blueLeftScore) - DartCtrl.GetCurrentTeamSumScore();
		// the bull (25/50) while far, then the single 20 (top), then the single sector of what is left
		float angle = left > 20 ? 0 : System.Array.IndexOf(new[] { 20, 1, 18, 4, 13, 6, 10, 15, 2, 17, 3, 19, 7, 16, 8, 11, 14, 9, 12, 5 }, left) * 18f * Mathf.Deg2Rad;
		// The radius is 0 (the bull) from 70 up. Otherwise it is 0.3 of 0.4 screen heights: on a
		// 1080-high screen, 129.6 px.
		float r = (left >= 70 ? 0f : 0.3f) * UnityEngine.Screen.height * 0.4f;
		Game.Press("uiDartShooting", true);
		// The drag runs from where the finger is now to the aim point.
		Vector2 to = new Vector2(UnityEngine.Screen.width, UnityEngine.Screen.height) * 0.5f + new Vector2(Mathf.Sin(angle), Mathf.Cos(angle)) * r - InputPool.TouchScreenPos;
		Game.Drag("uiDartShooting", to.x, to.y);
		Game.Press("uiDartShooting", false);
		EngineRuntime.Run(0.1f);
	}

	[Fact]
	public void DartsRefuseABetAboveGoldPayForAWinInOneOrTwoPlayersAndNothingOnGivingUp()
	{
		StartFight(40);
		GoThrough(GameScenes.Bar);
		WalkTo(MiniGameCtrl.GetInstance().dart);
		Game.Tap("uiDartEnter/buttonOnePlayer");
		Assert.Equal(40, GameDataSave.Gold);
		Assert.Equal("金币不足!", Game.Text("uiWordHints/labelWords"));

		GameDataSave.Gold = 1000;
		Game.Tap("uiDartEnter/buttonOnePlayer");
		Assert.Equal(900, GameDataSave.Gold);
		// With one player only red's panel shows, starting at 301.
		Assert.Equal("301", Game.Text("uiRedPlayer/lLeftNum")); // the red player's panel alone
		Assert.False(Has("uiBluePlayer"));
		for (int i = 0; i < 300 && EngineRuntime.FindByPath("uiDartGameOver") == null; i++)
			Throw();
		int win = int.Parse(Game.Text("uiDartGameOver/lWinNum"));
		Assert.Equal("你在" + DartCtrl.currentRound + "回合内完成！这是你的奖励！", Game.Text("uiDartGameOver/lDescribe"));
		Assert.True(win >= 100);
		Assert.Equal(900 + win, GameDataSave.Gold);

		// Lets a frame pass so the game-over window's buttons get their listeners.
		EngineRuntime.Run(0.1f);
		Game.Tap("uiDartGameOver/buttonRetry");
		Game.Tap("uiDartEnter/buttonTwoPlayer");
		Assert.Equal(800 + win, GameDataSave.Gold);
		Assert.Equal("301", Game.Text("uiBluePlayer/lLeftNum"));
		for (int i = 0; i < 300 && EngineRuntime.FindByPath("uiDartGameOver") == null; i++)
			Throw();
		// The title names whichever colour finished.
		Assert.Equal(DartCtrl.currentScoreState == DartScoreState.red_Game_Finish ? "玩家1获胜" : "玩家2获胜", Game.Text("uiDartGameOver/lTitle"));
		int win2 = int.Parse(Game.Text("uiDartGameOver/lWinNum"));
		Assert.Equal(800 + win + win2, GameDataSave.Gold);

		EngineRuntime.Run(0.1f);
		Game.Tap("uiDartGameOver/buttonRetry");
		Game.Tap("uiDartEnter/buttonOnePlayer");
		Throw();
		Game.Tap("uiDartShooting/buttonBack");
		Game.Tap("uiDartShooting/uiGiveUp/buttonYes");
		Assert.Equal("游戏结束", Game.Text("uiDartGameOver/lTitle"));
		Assert.Equal("0", Game.Text("uiDartGameOver/lWinNum"));
		Assert.Equal(700 + win + win2, GameDataSave.Gold);
		EngineRuntime.Run(0.1f);
		Game.Tap("uiDartGameOver/buttonLeave");
		Assert.True(Game.Shown<UI_PlayingUI>());
		GoThrough(GameScenes.NoviceVillage);
	}

	static bool Has(string path) { return EngineRuntime.FindByPath(path) != null; }

	[Fact]
	public void TwentyOneRefusesABetAboveGoldAndPaysEachHandPlayedWithHitStandDoubleAndInsurance()
	{
		StartFight(50);
		GoThrough(GameScenes.Bar);
		WalkTo(MiniGameCtrl.GetInstance().twentyOne);
		// The rules window opens on entering and is closed first.
		Game.Tap("uiHelp/buttonBack");
		Game.Tap("uiTwentyOneEnter/buttonPlay");
		Assert.False(Has("uiTwentyOneEnter")); // its Back/Play/Help are gone while a hand is played
		Game.Tap("uiBet/buttonBet");
		Assert.Equal(50, GameDataSave.Gold);
		Assert.Equal("金币不足!", Game.Text("uiWordHints/labelWords"));

		GameDataSave.Gold = 100000;
		string[] wanted = { "UI_YouWin", "UI_YouLose", "double", "insurance", "bust" };
		var seen = new System.Collections.Generic.HashSet<string>();
		// Plays hands until every outcome in wanted has been seen, at most 101 of them.
		for (int round = 0; ; round++)
		{
			int gold = GameDataSave.Gold, paid = 100;
			Game.Tap("uiBet/buttonBet");
			// Insurance costs half the bet of 100: 50.
			if (Has("uiInsurance/buttonYes"))
			{
				if (Has("uiInsuranceHints/buttonBack")) Game.Tap("uiInsuranceHints/buttonBack");
				Game.Tap("uiInsurance/buttonYes");
				paid += 50;
				seen.Add("insurance");
				if (TwentyOneCtrl.DealerHasBlackJack()) // the hand ends at once: the insurance pays back bet and insurance
					Assert.Equal("150", Game.Text("uiCalculate/lWinNum"));
			}
			int p1 = 0, p2 = 0;
			// Doubles on every third hand where the option is offered, another 100.
			if (Has("uiHSD/buttonDouble") && round % 3 == 0)
			{
				Game.Tap("uiHSD/buttonDouble");
				paid += 100;
				seen.Add("double");
			}
			// Hits below 16, counting the soft total when there is one.
			while (Has("uiHSD/buttonHit") && (TwentyOneCtrl.GetPlayerPokerPoints(ref p1, ref p2) ? p2 : p1) < 16)
				Game.Tap("uiHSD/buttonHit");
			if (Has("uiHSD/buttonStand"))
				Game.Tap("uiHSD/buttonStand");
			TwentyOneCtrl.GetPlayerPokerPoints(ref p1, ref p2);
			if (p1 > 21) seen.Add("bust");
			seen.Add(EngineRuntime.FindByPath("uiCalculate/sTitle").GetComponent<UISprite>().spriteName);
			// Each hand settles as gold before, minus bet, insurance and double, plus the win
			// shown.
			Assert.Equal(gold - paid + int.Parse(Game.Text("uiCalculate/lWinNum")), GameDataSave.Gold);
			// If the cap is hit first, the Subset check below fails on the missing outcome.
			if (seen.IsSupersetOf(wanted) || round == 100)
				break;
			Game.Tap("uiCalculate/buttonRetry");
		}
		Assert.Subset(seen, new System.Collections.Generic.HashSet<string>(wanted));
		Game.Tap("uiCalculate/buttonLeave");
		Assert.True(Game.Shown<UI_PlayingUI>());
		GoThrough(GameScenes.NoviceVillage);
	}
}
