using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit builds the class anew for each test and disposes it afterwards, so Dispose runs after
/// every test.
/// </summary>
public class MissionTests : System.IDisposable
{
	// MissionCtrl's statics outlive the test: the next one starts with no mission tracked.
	public void Dispose()
	{
		MissionCtrl.ShouldNavMission = false;
	}

	// The fight after the tutorial, the day's VIP window (once a day) closed.
	static GameCtrl Fight()
	{
		Game.Boot();
		// Marked done before Start, so Start goes to the fight.
		GameCtrl.FinishedTutorial();
		Game.Tap("buttonStart");
		EngineRuntime.Run(10f);
		Game.CloseDailyWindows();
		return GameCtrl.GetInstance();
	}

	// The player put at a spot (walking is the fight's own test), the frames of a second or more run there.
	static void StandAt(Vector3 spot, float seconds = 1f)
	{
		// The player is moved in place, not walked there; the frames then run so the game reacts
		// at the spot.
		GameCtrl.GetInstance().m_pCtrlPlayer.ctrlPlayer.SetPosition(spot);
		EngineRuntime.Run(seconds);
	}

	// At a spot, the HUD's Follow button for what stands there.
	static void FollowAt(Vector3 spot)
	{
		StandAt(spot);
		Game.Tap("buttonFollow");
	}

	// At main mission 0's giver: Follow, Accept.
	static MissionEntity AcceptAtMainGiver()
	{
		FollowAt(MainGiverRegion().transform.position);
		Assert.Equal("主线任务", Game.Text("uiMAccept/lMissionTitle"));
		Game.Tap("uiMAccept/buttonAccept");
		// The entity the accept started; later steps drive it.
		return GameCtrl.GetInstance().m_MissionEntity;
	}

	// Arrive (not about walking: the player stands at the destination): the kill stage follows.
	static void Arrive(MissionEntity mission)
	{
		// Two seconds at the target so the stage can turn over.
		StandAt(mission.m_dMissiondata.m_dTargetPos, 2f);
	}

	// Killed through the game's damage path, the player away from where they fall (their drops not picked up).
	static void KillAll(System.Collections.Generic.IEnumerable<PlayerBase> enemies)
	{
		// At 200, 200, away from the fight, so nothing they drop is picked up.
		GameCtrl.GetInstance().m_pCtrlPlayer.ctrlPlayer.SetPosition(new Vector3(200f, 0, 200f));
		// Iterates over a copy, so the list may change as they die.
		foreach (PlayerBase e in enemies.ToArray())
			MessageDispatcher.Instance.DispatchMsg(-1, e.ID(), FSMMessageType.BeHurt, 1000f);
		EngineRuntime.Run(3f);
	}

	// The active main-mission giver's region.
	static ColliderParam MainGiverRegion()
	{
		return Object.FindObjectsOfType(typeof(ColliderParam)).Cast<ColliderParam>()
			.Single(p => p.gameObject.active && p.collideType == ColliderType.MissionMainSender);
	}

	// The one in the bring-back stage's list who follows the player.
	static Player Follower()
	{
		// Single: exactly one of the list follows the player.
		return GameCtrl.GetInstance().m_MissionEntity.m_dMissiondata.enemyList.Single(e => e.m_dPlayer.m_player.aiMode == PlayerBase.AIMode.Follow).m_dPlayer;
	}

	static ColliderMissionParam MainGiver()
	{
		// The region's mission collider; its missionID is the main mission offered there.
		return (ColliderMissionParam)MainGiverRegion().extraCollider;
	}

	[Fact]
	public void MainMissionAcceptedAtItsGiverRunsArriveThenKillThenPaysOnceAndOffersTheNext()
	{
		Fight();
		int gold = GameDataSave.Gold;
		Assert.False(MissionBranchLoader.IfMissionUnlock(1)); // side mission 1 waits for main mission 0
		MissionEntity mission = AcceptAtMainGiver();
		Assert.True(GameDataSave.ReceivedCurMissionMain);
		Assert.Equal(0, GameDataSave.MissionTypeCurrentIndex);
		Assert.True(mission.GetFSM().IsInState(MissionStates.RunToDestinationState.Instance));

		Arrive(mission);
		// Arriving moves the stage index from 0 to 1.
		Assert.Equal(1, GameDataSave.MissionTypeCurrentIndex);
		Assert.True(mission.GetFSM().IsInState(MissionStates.KillEnemyState.Instance));
		Assert.Equal(2, mission.GetEnemyLeft()); // the table's Wolf|Wolf, not the scene's other people
		Assert.Equal(2, Object.FindObjectsOfType(typeof(UI_MiniMap_Icon)).Cast<UI_MiniMap_Icon>().Count(i => i.gameObject.activeInHierarchy && i.hintsType == MiniMapHintsType.EnemyPos)); // each marked on the mini-map
		KillAll(mission.m_dMissiondata.enemyList);

		// 300 gold + 200 for the hit-rate goal, once; OK offers main mission 1 at its giver.
		Assert.False(GameDataSave.ReceivedCurMissionMain);
		Assert.True(MissionMainLoader.GetMissionMainRealData(0).hasFinished);
		Assert.True(MissionBranchLoader.IfMissionUnlock(1));
		// 300 + 200 = 500.
		Assert.Equal(gold + 500, GameDataSave.Gold);
		Assert.True(UI_MissionRelate.instance.uiMSuccess.gameObject.activeInHierarchy);
		Game.Tap("objectOkReplay/buttonOK");
		// OK pays nothing more.
		Assert.Equal(gold + 500, GameDataSave.Gold);
		// The giver now offers main 1.
		Assert.Equal(1, MainGiver().missionID);
	}

	[Fact]
	public void DyingInAMissionOffersRetryAndReviveBothKeepTheStage()
	{
		GameCtrl gc = Fight();
		MissionEntity mission = AcceptAtMainGiver();
		Arrive(mission);
		MyPlayerRealtimeData player = MyPlayerLoader.GetMyPlayerRealtimeData();

		// The table's wolves come at the player and bite (8 each 1.5 s) until he dies.
		for (int i = 0; i < 60 && !gc.GetIsPlayerDead(); i++)
			EngineRuntime.Run(1f);
		// Up to 60 s of bites have passed.
		Assert.True(gc.GetIsPlayerDead());
		EngineRuntime.Run(2f);
		Assert.True(UI_MissionRelate.instance.uiMFailed.gameObject.activeInHierarchy);
		// A death in a mission shows the mission's failed window, not the plain revive one.
		Assert.False(Game.Shown<UI_DiedRecover>());
		Game.Tap("objectRetryContinue/buttonRetry2");
		EngineRuntime.Run(2f);
		Assert.False(gc.GetIsPlayerDead());
		// Back at full health after the retry.
		Assert.Equal(player.max_blood, player.current_blood); // the state saved at the stage start
		Arrive(mission); // a kill stage is retried from the arrival before it
		Assert.Equal(1, GameDataSave.MissionTypeCurrentIndex);

		gc.m_pCtrlPlayer.BeHurt(100000);
		EngineRuntime.Run(2f);
		Game.Tap("objectRetryContinue/buttonContinue"); // revive after the video: half the health (2 s safe from the robbers' shots), the fight goes on
		Assert.False(gc.GetIsPlayerDead());
		// Half of max, rounded down by integer division: 100 gives 50, and so does 101.
		Assert.Equal(player.max_blood / 2, player.current_blood);
		Assert.True(GameDataSave.ReceivedCurMissionMain);
		Assert.True(mission.GetFSM().IsInState(MissionStates.KillEnemyState.Instance));
	}

	[Fact]
	public void GivingUpFromTheQuestLogEndsTheMissionAndPutsItsGiverBack()
	{
		Fight();
		AcceptAtMainGiver();
		Game.Tap("buttonMission");
		Assert.Equal("开始者的幸运", Game.Text("ItemPrefab(Clone)/lMissionNameLong"));
		Game.Tap("ItemPrefab(Clone)/buttonGiveUp");
		Game.Tap("uiMGiveUp/buttonGiveUp");
		Assert.False(GameDataSave.ReceivedCurMissionMain);
		Assert.Equal(0, GameDataSave.MissionTypeCurrentIndex);
		Assert.False(MissionMainLoader.GetMissionMainRealData(0).hasFinished);
		// The giver offers main 0 again.
		Assert.Equal(0, MainGiver().missionID);
	}

	[Fact]
	public void QuestLogClaimsAFinishedDailyMissionOnceAndTracksASideOne()
	{
		Fight();
		DailyMissionRealtimeData daily = DailyMissionLoader.GetDailyMissionRealtimeData();
		DailyMissionOriData first = DailyMissionLoader.GetDailyMissionOriData(daily.curMissionID[0]);
		// By reflection, the counter field the row names is set to the row's target count.
		typeof(DailyMissionRealtimeData).GetField(first.counter).SetValue(daily, first.num); // its task done today
		int gold = GameDataSave.Gold, gem = GameDataSave.Gem;
		Game.Tap("buttonMission"); // no mission running: the Daily tab
		Game.Tap("ItemPrefab(Clone)/buttonClaim");
		Assert.Equal(gold + first.reward_gold, GameDataSave.Gold);
		Assert.Equal(gem + first.reward_gem, GameDataSave.Gem);
		Assert.True(daily.hasReward[0]);
		// Claimed once: the button is gone.
		Assert.Null(EngineRuntime.FindByPath("ItemPrefab(Clone)/buttonClaim"));

		Game.Tap("buttonSideMission"); // side quest 0 needs no main one (the main one's giver stands here: nothing to track)
		Game.Tap("ItemPrefab(Clone)/objectNew/objectTrack/buttonTrack");
		Assert.True(MissionCtrl.ShouldNavMission);
		Assert.Equal(MissionString.MissionAcceptPos, Game.Text("uiWordHints/labelWords"));
		Game.Tap("ItemPrefab(Clone)/objectNew/objectTracking/buttonTrackCancel");
		Assert.False(MissionCtrl.ShouldNavMission);
	}

	[Fact]
	public void ReplayingAFinishedMainMissionBringsItsGiverBackAndPaysTheReplayRewardOnly()
	{
		Fight();
		MissionEntity mission = AcceptAtMainGiver();
		Arrive(mission);
		KillAll(mission.m_dMissiondata.enemyList);
		Game.Tap("objectOkReplay/buttonOK");

		Game.Tap("buttonMission");
		Game.Tap("buttonMainMission");
		Game.Tap("ItemPrefab(Clone)#2/buttonReplay");
		ColliderParam giver = Object.FindObjectsOfType(typeof(ColliderParam)).Cast<ColliderParam>()
			.Single(p => p.gameObject.active && p.extraCollider is ColliderMissionParam && ((ColliderMissionParam)p.extraCollider).missionID == 0);
		// Exactly one player stands at the giver's spot.
		Assert.Single(Object.FindObjectsOfType(typeof(Player)).Cast<Player>(), p => p.gameObject.activeInHierarchy && (p.transform.position - giver.transform.position).magnitude < 0.5f); // one giver there, not main 1's and main 0's twice
		FollowAt(giver.transform.position);
		// The replay offers 100 gold only.
		Assert.Equal("x100", Game.Text("uiMAccept/rewardNormalItem0/labelRewardNum"));
		Game.Tap("uiMAccept/buttonAccept");
		// Accepting the replay clears the replay flag.
		Assert.False(GameDataSave.ShouldReplayMission);
		Arrive(mission); // the first robbers' drops may lie there
		int gold = GameDataSave.Gold;
		Assert.Equal(2, mission.GetEnemyLeft()); // the givers shown again after the first time are no enemies
		KillAll(mission.m_dMissiondata.enemyList);
		Assert.Equal(gold + 100, GameDataSave.Gold); // bonus goals already won pay nothing again
		// The story stays at main 1.
		Assert.Equal(1, GameDataSave.MissionMainID);
	}

	[Fact]
	public void AHitRateGoalIsLostBelowItsRate()
	{
		Fight();
		MissionEntity mission = AcceptAtMainGiver();
		Arrive(mission); // main mission 0: kill the robbers, more than 50% of the shots hitting
		int gold = GameDataSave.Gold;
		Player robber = mission.m_dMissiondata.enemyList[0].m_dPlayer;
		Vector3 ahead = GameCtrl.GetInstance().m_pCtrlPlayer.ctrlPlayer.Heading();
		// Five behind the robber along the player's facing, so he stands straight ahead.
		StandAt(robber.GetPosition() - ahead * 5f, 0.2f); // the robbers right ahead
		MissionSpecialData special = MissionCtrl.GetInstance().m_dMissionSpecialData;
		Game.Tap("buttonShoot");
		Assert.Equal(1, special.HitNum);
		// Twenty past him, so the robbers are behind and the shots hit nothing.
		StandAt(robber.GetPosition() + ahead * 20f); // the robbers behind: shots into the air
		Game.Tap("buttonShoot");
		Game.Tap("buttonShoot");
		// One hit in three shots is 33%, under the goal's 50%.
		Assert.Equal(3, special.HitSumNum);
		Assert.Equal(1, special.HitNum);
		KillAll(mission.m_dMissiondata.enemyList);

		// one hit in three: the first-clear 300 gold only, the hit-rate goal not ticked
		Assert.True(UI_MissionRelate.instance.uiMSuccess.gameObject.activeInHierarchy);
		Assert.Equal(gold + 300, GameDataSave.Gold);
		Assert.False(MissionMainLoader.GetMissionMainRealData(0).hasFinishedSpecial2);
	}

	// Through the door to the next scene on the way, as the HUD's Follow button there does (a download first where one is needed).
	static void Travel(GameScenes next)
	{
		FollowAt(SceneInOutPosCtrl.GetInstance().transform.Find(next.ToString()).position);
		// Only a scene still to be downloaded shows this window.
		if (Game.Shown<UI_Downloading>())
		{
			Game.Tap("UI_Downloading/buttonDownload");
			Game.Tap("UI_Downloading/buttonEnter");
		}
		EngineRuntime.Run(10f);
		Assert.Equal(next.ToString(), Application.loadedLevelName);
		Game.CloseDailyWindows();
	}

	[Fact]
	public void ASmallGameStageIsPlayedAtItsSpotAndItsWinFinishesTheMission()
	{
		Game.Returning(",\"MissionMainID_Name\":1,\"Gold_Name\":1000");
		MissionEntity mission = AcceptAtMainGiver();
		Assert.InRange((MiniGameCtrl.GetInstance().shootPractice.position - mission.m_dMissiondata.m_dTargetPos).magnitude, 0f, 1f); // "去玩射击游戏": at the shooting range
		Arrive(mission);
		// Arriving starts the small-game stage.
		Assert.True(mission.GetFSM().IsInState(MissionStates.SmallGameState.Instance));
		Assert.Equal("射击游戏中至少过[E71E1D]2回合[-]", Game.Text("lMissionDescribe"));

		FollowAt(MiniGameCtrl.GetInstance().shootPractice.position);
		Game.Tap("uiSpReady/buttonAccept");
		while (ShootPracticeCtrl.currentRound < 3)
			MiniGameTests.ShootAt("Body");
		while (EngineRuntime.FindByPath("uiSpGameOver") == null)
			EngineRuntime.Run(1f);
		int win = int.Parse(Game.Text("uiSpGameOver/lWinNum"));
		Game.Tap("uiSpGameOver/buttonLeave");
		// Five seconds for the mission's result after leaving the game.
		EngineRuntime.Run(5f);

		// Two rounds passed: the mission's 400 gold besides the game's own winnings, then main mission 2, with time running again.
		Assert.True(UI_MissionRelate.instance.uiMSuccess.gameObject.activeInHierarchy);
		// 1000, minus the bet of 50, plus the game's win and the mission's 400.
		Assert.Equal(1000 - 50 + win + 400, GameDataSave.Gold);
		Game.Tap("objectOk/buttonOK2");
		// Main 2 follows.
		Assert.Equal(2, GameDataSave.MissionMainID);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ATimedKillStageShowsItsCountdownOnArrival()
	{
		Game.Returning(",\"MissionMainID_Name\":12");
		// Accepted directly, without walking to a giver.
		MissionCtrl.GetInstance().AcceptMission(MissionUnlockType.Branch, 11); // side 11: the cemetery's zombies within 3 minutes
		Travel(GameScenes.Canyon);
		Travel(GameScenes.Cemetery);
		// Under 3:00 and over 2:50: a few seconds have passed since the count started.
		Assert.StartsWith("02:5", Game.Text("uiMissionTimeLeft/labelTimeLeft"));
	}

	[Fact]
	public void FindAndBringBackStagesRunAcrossScenes()
	{
		Game.Returning(",\"MissionMainID_Name\":6");
		AcceptAtMainGiver();
		Travel(GameScenes.Canyon);
		Travel(GameScenes.Forest); // ArriveScene: the forest
		Assert.Equal(1, GameDataSave.MissionTypeCurrentIndex);

		// FindGoods, 3 deer skins: the deer the stage puts there shot, the skin it carries picked up; not enough before a deer of the forest's own gives two more.
		Player deer = GameCtrl.GetInstance().m_MissionEntity.GetTargetPlayer();
		// The stage's target is an animal.
		Assert.Equal(PlayerBaseType.Animal, deer.m_player.m_dPlayerBaseData.m_dProperty.baseType);
		int skins = GameDataSave.AniSkinDeer;
		for (int i = 0; i < 2; i++)
		{
			Assert.Equal(1, GameDataSave.MissionTypeCurrentIndex);
			Random.seed = 3; // two skins, not gold, of the deer's drops
			MessageDispatcher.Instance.DispatchMsg(-1, deer.m_player.ID(), FSMMessageType.BeHurt, 1000f);
			StandAt(MissionCtrl.GetInstance().dropItems.Single().transform.position);
			// The next target is the forest's own deer, found by model among the active enemies.
			deer = GameCtrl.GetInstance().GetEnermyActiveList().Select(e => e.m_dPlayer).FirstOrDefault(p => p.m_player.m_dPlayerBaseData.m_dProperty.modelType == ModelBonesType.Deer);
		}
		Assert.Equal(skins + 3, GameDataSave.AniSkinDeer);
		Assert.Equal(2, GameDataSave.MissionTypeCurrentIndex);

		// BringBackArrive: back to the giver in the village.
		Travel(GameScenes.Canyon);
		Travel(GameScenes.NoviceVillage);
		// Still 2 on arrival; the hand-over happens at the giver.
		Assert.Equal(2, GameDataSave.MissionTypeCurrentIndex);
		StandAt(MainGiverRegion().transform.position, 2f);
		Assert.True(UI_MissionRelate.instance.uiMSuccess.gameObject.activeInHierarchy);
		Assert.Equal(7, GameDataSave.MissionMainID);
		Game.Tap("objectOkReplay/buttonOK");
		Vector3 spot = MainGiverRegion().transform.position;
		Assert.Single(Object.FindObjectsOfType(typeof(Player)).Cast<Player>(), p => p.gameObject.activeInHierarchy && p != GameCtrl.GetInstance().myPlayer && (p.transform.position - spot).magnitude < 0.5f); // main 7's giver, not the one the stage brought the player back to as well
	}

	[Fact]
	public void AFindStagesCountSurvivesASceneLoad()
	{
		Game.Returning(",\"MissionMainID_Name\":6");
		AcceptAtMainGiver();
		Travel(GameScenes.Canyon);
		Travel(GameScenes.Forest);

		// FindGoods, 3 deer skins: the skin of the deer the stage puts there picked on each of three visits, the third ends it.
		for (int visit = 0; visit < 3; visit++)
		{
			// Each return to the forest puts the stage's deer there again.
			if (visit > 0) { Travel(GameScenes.Canyon); Travel(GameScenes.Forest); }
			Assert.Equal(1, GameDataSave.MissionTypeCurrentIndex);
			Random.seed = 3; // a skin, not gold, of the deer's drops
			MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_MissionEntity.GetTargetPlayer().m_player.ID(), FSMMessageType.BeHurt, 1000f);
			StandAt(MissionCtrl.GetInstance().dropItems.Single().transform.position);
		}
		// The third skin ends the stage, moving the index from 1 to 2.
		Assert.Equal(2, GameDataSave.MissionTypeCurrentIndex);
	}

	[Fact]
	public void OneGiverStandsOnTheSideSpotAfterALoad()
	{
		Game.Boot();
		GameCtrl.FinishedTutorial();
		for (int i = 0; i < 7; i++)
			MissionMainLoader.GetMissionMainRealData(i).hasFinished = true; // main 7: seven side missions offered at the None spot
		GameDataSave.MissionMainID = 7;
		Game.Tap("buttonStart");
		EngineRuntime.Run(10f);
		Game.CloseDailyWindows();
		Vector3 spot = ScenePosCtrl.GetInstance().GetScenePos(ScenePosType.None).position;
		// Single: exactly one active player stands on the spot.
		Player giver = Object.FindObjectsOfType(typeof(Player)).Cast<Player>().Single(p => p.gameObject.activeInHierarchy && (p.transform.position - spot).magnitude < 0.1f);
		Assert.Equal(giver, MissionCtrl.GetInstance().missionBranchPlayers[7]); // side 7's Quentin, the last made
		FollowAt(spot);
		Assert.Equal("裸熊", Game.Text("uiMAccept/lMissionName")); // side 7's offer
	}

	[Fact]
	public void GivingUpWorksAfterARetryOnlyFirstFailedWindow()
	{
		Game.Returning(",\"MissionMainID_Name\":13,\"MissionBranchID_Name\":14,\"ReceiveCurMissionBranch_Name\":1,\"MissionTypeCurrentIndex_Name\":4"); // side 14: 回到陌生人
		Player npc = Follower();
		MessageDispatcher.Instance.DispatchMsg(-1, npc.m_player.ID(), FSMMessageType.BeHurt, 1000f);
		EngineRuntime.Run(2f);
		Assert.NotNull(EngineRuntime.FindByPath("uiMFailed/objectRetry/buttonRetry")); // the one brought back dead: the Retry-only layout, this session's first failed window
		Assert.Null(EngineRuntime.FindByPath("uiMFailed/objectRetryContinue"));
		// Give Up works from this window as well.
		Game.Tap("uiMFailed/buttonGiveUp");
		Game.Tap("uiMGiveUp/buttonGiveUp");
		Assert.False(GameDataSave.ReceivedCurMissionBranch);
		// The failed window closes.
		Assert.False(UI_MissionRelate.instance.uiMFailed.gameObject.activeInHierarchy);
	}

	[Fact]
	public void AKillStageAfterTheBringBackToTheGiverWaitsForItsOwnEnemies()
	{
		Game.Returning(",\"MissionMainID_Name\":15");
		MissionEntity mission = AcceptAtMainGiver();
		Arrive(mission);
		KillAll(mission.m_dMissiondata.enemyList); // the house's two waves
		KillAll(mission.m_dMissiondata.enemyList);
		Assert.Equal(3, GameDataSave.MissionTypeCurrentIndex); // BringBackArrive: back to Frank, who stands in the stage's list

		StandAt(ScenePosCtrl.GetInstance().GetScenePos(ScenePosType.NV_StableMission).position, 2f);
		Assert.Equal(4, GameDataSave.MissionTypeCurrentIndex); // the first of the three waves at his spot, not all three at once
		// Three enemies besides Frank.
		Assert.Equal(3, mission.m_dMissiondata.enemyList.Count(e => e.m_dPlayer != mission.GetTargetPlayer()));

		Player frank = mission.GetTargetPlayer();
		MyCtrlPlayer me = GameCtrl.GetInstance().m_pCtrlPlayer;
		// Three behind Frank along the player's facing, so he stands straight ahead.
		StandAt(frank.GetPosition() - me.ctrlPlayer.Heading() * 3f, 0.2f);
		var wave = mission.m_dMissiondata.enemyList.Select(e => e.m_dPlayer).Where(p => p != frank).ToList();
		for (int i = 0; i < wave.Count; i++)
			wave[i].SetPosition(frank.GetPosition() + me.ctrlPlayer.Heading() * (3f + i)); // the wave behind Frank, in the line of fire
		Game.Tap("buttonShoot");
		Assert.Equal(100, frank.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood); // a giver is no target
		// The shot hit the first of the wave behind him.
		Assert.True(wave[0].m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood < wave[0].m_player.m_dPlayerBaseData.m_dProperty.m_dMaxBlood);
	}

	[Fact]
	public void AWhiskyBottleReachedIsCollectedForGoodAndEndsMainFoursFindStage()
	{
		Game.Returning(",\"MissionMainID_Name\":4");
		int bottles = GameDataSave.CollectableBottle, whisky = AchievementLoader.GetAchievementRealtimeData().collect_whisky_num;
		AcceptAtMainGiver();
		Travel(GameScenes.Canyon); // 找到并射击在沙漠中的威士忌
		GameObject bottle = GameCtrl.GetInstance().m_MissionEntity.GetTargetGameObject();
		int id = bottle.GetComponent<ColliderCollectable>().ID;
		Assert.Equal(0, GameDataSave.MissionTypeCurrentIndex);
		StandAt(bottle.transform.position);
		// A destroyed Unity object compares equal to null.
		Assert.True(bottle == null);
		// Recorded as destroyed in the collectable data, so it is gone for good.
		Assert.True(CollectableLoader.GetCollectableRealtimeData(id).destroy);
		Assert.Equal(bottles + 1, GameDataSave.CollectableBottle);
		Assert.Equal(whisky + 1, AchievementLoader.GetAchievementRealtimeData().collect_whisky_num);
		Assert.Equal(1, GameDataSave.MissionTypeCurrentIndex); // on to the forest's bottle
	}

	[Fact]
	public void AFindStageWithEnemiesTargetsThePersonToFindNotTheRobbersAndHeIsBroughtBack()
	{
		Game.Returning(",\"MissionMainID_Name\":7");
		AcceptAtMainGiver();
		Travel(GameScenes.Canyon);
		Travel(GameScenes.Cell); // 清除敌人并找到诺里斯: two robbers by him
		EngineRuntime.Run(2f);
		MissionEntity mission = GameCtrl.GetInstance().m_MissionEntity;
		Player brother = mission.GetTargetPlayer();
		PlayerBase[] robbers = mission.m_dMissiondata.enemyList.Where(e => e.m_dPlayer.m_dAIConfigData.animalOriData != null).ToArray(); // fighting by their enemy_npc rows
		Assert.Equal(2, robbers.Length);
		Assert.DoesNotContain(robbers, r => r.m_dPlayer == brother);
		KillAll(robbers);
		Assert.Equal(1, GameDataSave.MissionTypeCurrentIndex); // the robbers dead: still to reach him
		StandAt(brother.GetPosition());
		Assert.Equal(2, GameDataSave.MissionTypeCurrentIndex); // 摆脱敌人并回到查克: Norris comes along, no second Norris made
		Assert.Equal(brother, mission.GetTargetPlayer());

		Travel(GameScenes.Canyon);
		Travel(GameScenes.NoviceVillage); // robbers wait at the village's POINT
		mission = GameCtrl.GetInstance().m_MissionEntity;
		if (UI_MissionRelate.instance.uiMFailed.gameObject.activeInHierarchy)
			Game.Tap("objectRetryContinue/buttonContinue"); // shot down on the way in: revived
		KillAll(mission.m_dMissiondata.enemyList.Where(e => e.m_dPlayer.m_dAIConfigData.animalOriData != null));
		StandAt(MainGiverRegion().transform.position, 2f); // the people there (Chuck, Norris) are no enemies to clear
		Assert.True(UI_MissionRelate.instance.uiMSuccess.gameObject.activeInHierarchy);
		Assert.Equal(8, GameDataSave.MissionMainID);
	}

	// Main 7 in the Cell: Norris, the person to find, with the robbers by him.
	static Player Norris()
	{
		Game.Returning(",\"MissionMainID_Name\":7");
		AcceptAtMainGiver();
		Travel(GameScenes.Canyon);
		Travel(GameScenes.Cell);
		EngineRuntime.Run(2f);
		return GameCtrl.GetInstance().m_MissionEntity.GetTargetPlayer();
	}

	[Fact]
	public void TheLockPassesByThePersonToFindAndTakesTheRobberBesideHim()
	{
		Player brother = Norris();
		MyCtrlPlayer me = GameCtrl.GetInstance().m_pCtrlPlayer;
		me.ctrlPlayer.SetRotation(90f); // facing the robbers past him: he is the nearest ahead
		StandAt(brother.GetPosition() - me.ctrlPlayer.Heading() * 3f, 0.2f);
		Assert.Equal(MissionType.FindNpc, MissionCtrl.GetInstance().GetCurMissionType());
		// The lock took a robber, not the person to find.
		Assert.NotNull(me.aimedTarget.m_dAIConfigData.animalOriData); // a robber
		Game.Tap("buttonShoot");
		Assert.Equal(100, brother.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood);
		Assert.True(me.aimedTarget.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood < me.aimedTarget.m_player.m_dPlayerBaseData.m_dProperty.m_dMaxBlood);
	}

	[Fact]
	public void TheOneBroughtBackFollowsThePlayerInEachScene()
	{
		Player brother = Norris();
		KillAll(GameCtrl.GetInstance().m_MissionEntity.m_dMissiondata.enemyList.Where(e => e.m_dPlayer != brother));
		StandAt(brother.GetPosition()); // found: 摆脱敌人并回到查克
		Assert.Equal(2, GameDataSave.MissionTypeCurrentIndex);
		// Standing 9 units off for 3 s, the follower comes back to within 3.
		StandAt(brother.GetPosition() + new Vector3(9f, 0, 0), 3f);
		Assert.InRange((brother.GetPosition() - GameCtrl.GetInstance().m_pCtrlPlayer.GetPosition()).magnitude, 0f, 3f);

		Travel(GameScenes.Canyon);
		brother = GameCtrl.GetInstance().m_MissionEntity.GetTargetPlayer(); // the one made on arrival, beside the player
		StandAt(brother.GetPosition() + new Vector3(9f, 0, 0), 3f);
		Assert.InRange((brother.GetPosition() - GameCtrl.GetInstance().m_pCtrlPlayer.GetPosition()).magnitude, 0f, 3f);
	}

	[Fact]
	public void TheOneBroughtBackKilledInTheVillageFailsTheMission()
	{
		Player brother = Norris();
		KillAll(GameCtrl.GetInstance().m_MissionEntity.m_dMissiondata.enemyList.Where(e => e.m_dPlayer != brother));
		StandAt(brother.GetPosition());
		Travel(GameScenes.Canyon);
		Travel(GameScenes.NoviceVillage);
		if (UI_MissionRelate.instance.uiMFailed.gameObject.activeInHierarchy)
			Game.Tap("objectRetryContinue/buttonContinue"); // shot down on the way in: revived
		MissionEntity mission = GameCtrl.GetInstance().m_MissionEntity;
		brother = Follower();
		Assert.NotEqual(brother, mission.GetTargetPlayer()); // Chuck, made there, is the stage's target
		Assert.False(UI_MissionRelate.instance.uiMFailed.gameObject.activeInHierarchy);
		KillAll(new[] { brother.m_player });
		// Killing the follower fails the mission.
		Assert.True(UI_MissionRelate.instance.uiMFailed.gameObject.activeInHierarchy);
	}

	[Fact]
	public void TheOneBroughtBackStaysWithTheGiverAfterTheHandOver()
	{
		Game.Returning(",\"MissionMainID_Name\":13,\"ReceiveCurrentMissionMain_Name\":1,\"MissionTypeCurrentIndex_Name\":4"); // main 13: bring the lost cowboy back to Smith
		Player cowboy = Follower();
		StandAt(MainGiverRegion().transform.position, 3f);
		Assert.Equal(5, GameDataSave.MissionTypeCurrentIndex); // handed over: the next stage has started
		// Handed over: the follower is hidden and no longer in the enemy factory.
		Assert.False(cowboy.gameObject.activeInHierarchy);
		Assert.False(GameCtrl.GetInstance().m_pEnemyFactory.ContainPlayerBase(cowboy.m_player));
	}

	[Fact]
	public void SideNineLeavesTheMineWithChuckTheOgresDead()
	{
		Game.Returning(",\"MissionMainID_Name\":8,\"MissionBranchID_Name\":9,\"ReceiveCurMissionBranch_Name\":1,\"MissionTypeCurrentIndex_Name\":6"); // side 9: find Chuck in the Mine
		Travel(GameScenes.Canyon);
		Travel(GameScenes.Forest);
		Travel(GameScenes.Mine);
		EngineRuntime.Run(2f);
		MissionEntity mission = GameCtrl.GetInstance().m_MissionEntity;
		Player chuck = mission.GetTargetPlayer();
		KillAll(mission.m_dMissiondata.enemyList.Where(e => e.m_dPlayer != chuck)); // the ogres by him
		StandAt(chuck.GetPosition());
		Assert.Equal(7, GameDataSave.MissionTypeCurrentIndex); // bring him back
		KillAll(mission.m_dMissiondata.enemyList.Where(e => e.m_dPlayer != chuck)); // any enemies the bring-back put here
		Travel(GameScenes.Forest); // the door takes him out with Chuck, no give-up dialog
	}

	[Fact]
	public void AZombieStageSpawnsZombiesThatComeBiteByTheirTableAndDie()
	{
		Game.Returning(",\"MissionMainID_Name\":5");
		AcceptAtMainGiver();
		Travel(GameScenes.Canyon);
		Travel(GameScenes.Cemetery); // 进入墓地
		MissionEntity mission = GameCtrl.GetInstance().m_MissionEntity;
		Arrive(mission); // 检查房子: then 杀死所有僵尸
		// Arriving runs through two stages, leaving the index at 2.
		Assert.Equal(2, GameDataSave.MissionTypeCurrentIndex);
		Zombies[] zombies = mission.m_dMissiondata.enemyList.Cast<Zombies>().ToArray();
		Assert.Equal(2, zombies.Length);
		Assert.All(zombies, z => Assert.Equal(80, z.m_dPlayerBaseData.m_dProperty.m_dMaxBlood)); // enemy_zombies' Zombies01

		// Waits until the first bite, at most 60 s.
		MyPlayerRealtimeData me = MyPlayerLoader.GetMyPlayerRealtimeData();
		for (int i = 0; i < 60 && me.current_blood == me.max_blood; i++)
			EngineRuntime.Run(1f);
		Assert.Contains(zombies, z => z.GetFSM().IsInState(ZombiesStates.AttackState.Instance));
		Assert.True(me.current_blood < me.max_blood);
		Assert.Equal(0, (me.max_blood - me.current_blood) % 10); // bites of the row's attack, 10

		KillAll(zombies);
		Assert.All(zombies, z => Assert.True(z.IsDead() && z.GetFSM().IsInState(ZombiesStates.DieState.Instance)));
		Assert.Equal(3, GameDataSave.MissionTypeCurrentIndex); // the next wave
		// The next wave has three zombies.
		Assert.Equal(3, mission.m_dMissiondata.enemyList.OfType<Zombies>().Count());
	}

	[Fact]
	public void ZombiesClearedByGivingUpNoLongerHurtThePlayer()
	{
		Game.Returning(",\"MissionMainID_Name\":5");
		AcceptAtMainGiver();
		Travel(GameScenes.Canyon);
		Travel(GameScenes.Cemetery);
		MissionEntity mission = GameCtrl.GetInstance().m_MissionEntity;
		Arrive(mission); // 杀死所有僵尸
		Zombies[] zombies = mission.m_dMissiondata.enemyList.Cast<Zombies>().ToArray();
		GameCtrl gc = GameCtrl.GetInstance();
		// Waits until the player dies, at most 60 s, then 2 s for the failed window.
		for (int i = 0; i < 60 && !gc.GetIsPlayerDead(); i++)
			EngineRuntime.Run(1f);
		EngineRuntime.Run(2f);
		Game.Tap("uiMFailed/buttonGiveUp");
		Game.Tap("uiMGiveUp/buttonGiveUp");

		// The wave hidden and cached beside the player, who stands there 10 s unhurt.
		Assert.All(zombies, z => Assert.False(z.m_dPlayer.IsActive()));
		MyPlayerRealtimeData me = MyPlayerLoader.GetMyPlayerRealtimeData();
		int blood = me.current_blood;
		EngineRuntime.Run(10f);
		// No bite in 10 s.
		Assert.Equal(blood, me.current_blood);
	}

	[Fact]
	public void TheLastMainMissionEndsInTheCreditsThenTheFightGoesOnInTheScene()
	{
		Game.Returning(",\"MissionMainID_Name\":11,\"Gold_Name\":0,\"CurrentSceneID_Name\":1"); // Eve gives it in the bar
		AcceptAtMainGiver();
		Travel(GameScenes.NoviceVillage); // leaving the bar
		Assert.True(GameCtrl.GetInstance().m_MissionEntity.GetFSM().IsInState(MissionStates.KillAllPeopleState.Instance));
		MissionCtrl missionCtrl = MissionCtrl.GetInstance();
		// Counted without repeats.
		Assert.Equal(2, missionCtrl.nonTaskPerNpcPlayers.Distinct().Count()); // the sheriff and the groom
		KillAll(missionCtrl.nonTaskPerNpcPlayers.Select(npc => npc.m_player));
		Assert.Equal(2, GameDataSave.MissionTypeCurrentIndex); // the town's people all dead: on to the canyon

		FollowAt(SceneInOutPosCtrl.GetInstance().transform.Find("Canyon").position);
		// Following that door loads the canyon and shows the credits.
		Assert.Equal(GameScenes.Canyon.ToString(), Application.loadedLevelName);
		Assert.True(Game.Shown<UI_Credits>());
		// Started with 0 gold, so the mission paid 2000.
		Assert.Equal(2000, GameDataSave.Gold);
		Assert.True(MissionMainLoader.GetMissionMainRealData(11).hasFinished);
		Assert.Equal("新的任务", Game.Text("UI_Credits/buttonBack/Label"));
		EngineRuntime.Run(10f); // the words scrolled to their end: the canyon loads again for fighting
		Assert.False(Game.Shown<UI_Credits>());
		Assert.True(Game.Shown<UI_PlayingUI>());
		// The game is back in its playing state.
		Assert.True(GameCtrl.GetInstance().gameCtrlEntity.GetFSM().IsInState(GameCtrlStates.PlayingState.Instance));
		Assert.Equal(12, GameDataSave.MissionMainID); // the story goes on
	}
}
