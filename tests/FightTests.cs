/*
 * Plays the game end to end under xUnit. Game and EngineRuntime boot the menu, press or drag named
 * UI controls, advance simulated time, and let the tests read label text and saved values. Start
 * resets the saved flags before tapping start, Walk and WalkTo steer the controlled player through
 * the camera area and the joystick, and Step reads the tutorial's private step by reflection. Each
 * test then checks fighting, ammunition, the tutorial, weapon mounting, NPC reactions or scene
 * travel against GameDataSave, the loaders and the GameCtrl singleton.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class FightTests
{
	/// <summary>
	/// Shorthand for the GameCtrl singleton that every test inspects.
	/// </summary>
	static GameCtrl G { get { return GameCtrl.GetInstance(); } }

	// Finger on the camera area turning the view by yaw degrees (0.3 per pixel), then on the joystick pushed forward.
	static void Walk(float yaw, float seconds)
	{
		Game.Press("fullscreen", true);
		// The horizontal drag is yaw / 0.3 pixels, so turning 90 degrees is a 300-pixel drag.
		Game.Drag("fullscreen", yaw / 0.3f, 0);
		Game.Press("uiJoystick", true);
		// A 100-pixel upward drag pushes the stick fully forward.
		Game.Drag("uiJoystick", 0, 100);
		EngineRuntime.Run(seconds);
		Game.Press("uiJoystick", false);
		Game.Press("fullscreen", false);
		// Time after release lets the character settle before the next action.
		EngineRuntime.Run(0.2f);
	}

	// Turn toward a point and walk until near it.
	static void WalkTo(Vector3 dest, float near)
	{
		Vector3 d = dest - G.m_pCtrlPlayer.GetPosition();
		// Atan2(x, z) gives the world heading to the target in degrees, and subtracting the
		// camera's yaw turns that into the needed turn. For example, a target along +x with camera
		// yaw 0 needs a 90 degree turn.
		Walk(Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg - G.cameraCtrl.cameraTBOrbit.yaw, 0.1f);
		Game.Press("uiJoystick", true);
		Game.Drag("uiJoystick", 0, 100);
		// At most 300 steps of 0.05 s, which is 15 s of game time; the loop exits as soon as the
		// player is within near.
		for (int i = 0; i < 300 && (dest - G.m_pCtrlPlayer.GetPosition()).magnitude > near; i++)
			EngineRuntime.Run(0.05f);
		Game.Press("uiJoystick", false);
		EngineRuntime.Run(0.2f);
	}

	static string Step()
	{
		// step is a private instance field, so reflection reads it; ToString yields names such as
		// "Setp_MoveToDest".
		FieldInfo f = typeof(GameCtrlStates.TutorialState).GetField("step", BindingFlags.NonPublic | BindingFlags.Instance);
		return f.GetValue(GameCtrlStates.TutorialState.Instance).ToString();
	}

	// Start from the menu, the tutorial played or not. Saved flags load with their statics as defaults: set them first.
	static void Start(bool played)
	{
		Game.Boot();
		GameDataSave.HasPlayedTutorial = played;
		// These flags are set after Boot and before the start tap, so the game starts from them
		// rather than from stored saves.
		GameDataSave.HasSavedSpecialMissionData = GameDataSave.PlayerHasBurn = GameDataSave.PlayerIsOnHorse = false;
		GameDataSave.CurrentSceneID = -1;
		Game.Tap("buttonStart");
		EngineRuntime.Run(10f);
		Game.CloseDailyWindows();
	}

	/// <summary>
	/// Current blood of the logic object behind a scene Player.
	/// </summary>
	static int Blood(Player p) { return p.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood; }

	/// <summary>
	/// Four seconds of forward walking brings the player to the fight. Holding shoot for 1 s with a
	/// pack of 30 fires two shots, so the label reads 4/30. A reload moves two rounds from the
	/// pack: 6/28.
	/// </summary>
	[Fact]
	public void StartLeadsToTheFightWhereShotsSpendBulletsAndReloadRefills()
	{
		Start(false);
		Assert.Equal("NoviceVillage", Application.loadedLevelName);
		Assert.True(Game.Shown<UI_PlayingUI>());

		Game.Press("uiJoystick", true);
		Game.Drag("uiJoystick", 0, 80);
		EngineRuntime.Run(4f);
		Game.Press("uiJoystick", false);
		EngineRuntime.Run(1f);
		GameDataSave.PistolBullet = 30;
		Game.Press("buttonShoot", true);
		EngineRuntime.Run(1f);
		Game.Press("buttonShoot", false);
		EngineRuntime.Run(1f);
		Assert.Equal("4/30", Game.Text("uiBulletCtrl/labelBullets"));

		Game.Tap("buttonBulletsReload");
		EngineRuntime.Run(3f);
		Assert.Equal("6/28", Game.Text("uiBulletCtrl/labelBullets"));
	}

	[Fact]
	public void AimedEnemyTakesHeadshotsWhenStillBodyShotsOnTheRunDiesAndDropsGoodsPickedUp()
	{
		Start(true);
		// Past the last of the village's deer, on the side away from the middle of their spot (where the sheriff stands), then back toward it.
		Player deer = G.GetEnermyActiveList().Select(p => p.m_dPlayer).Last(p => p.m_player.m_dPlayerBaseData.m_dProperty.baseType == PlayerBaseType.Animal);
		// With POINT at the origin and the deer at (10, 0, 0), the target is (20, 0, 0), beyond
		// the deer; Walk(180) then turns back to face it.
		WalkTo(deer.GetPosition() * 2 - ScenePosCtrl.GetInstance().GetScenePos(ScenePosType.POINT).position, 0.5f);
		Walk(180, 0.1f);
		Assert.Equal(deer, G.m_pCtrlPlayer.aimedTarget);
		Assert.True(MonoInstance<UI_PlayingUI>.instance.uiAimedTarget.gameObject.activeInHierarchy);
		// Damage per body shot with the current gun; the checks below assume a still shot deals
		// double and a moving one single.
		int atk = (int)GunLoader.GetGunOriData(MyPlayerLoader.GetMyPlayerRealtimeData().gun_kind_ID).gun_atk;

		Game.Tap("buttonShoot");
		// A headshot deals 2 * atk.
		Assert.Equal(60 - 2 * atk, Blood(deer)); // the animal table's 60 for a deer
		Assert.Equal(1, MissionCtrl.GetInstance().m_dMissionSpecialData.HeadShotNum);
		Assert.True(MonoInstance<UI_PlayingUI>.instance.uiHeadshoot.gameObject.activeInHierarchy); // the 1 s banner
		int skins = GameDataSave.AniSkinDeer, gold = GameDataSave.Gold;
		Game.Press("uiJoystick", true);
		Game.Drag("uiJoystick", 0, 10); // creeping toward it
		UnityEngine.Random.seed = 1; // the kill's drop: goods, not the table's 10% of nothing
		Game.Tap("buttonShoot");
		Game.Press("uiJoystick", false);
		// Creeping on the joystick makes the second hit a body shot: 2 * atk + atk, so 3 * atk in
		// total.
		Assert.Equal(60 - 3 * atk, Blood(deer));
		Assert.False(MonoInstance<UI_PlayingUI>.instance.uiHeadshoot.gameObject.activeInHierarchy);

		// Unbounded: the test relies on the deer dying.
		while (!deer.m_player.IsDead())
			Game.Tap("buttonShoot");
		WalkTo(deer.GetPosition(), 1f);
		Assert.Empty(MissionCtrl.GetInstance().dropItems);
		Assert.True(GameDataSave.AniSkinDeer > skins || GameDataSave.Gold > gold);
		// The drop label shows whichever count rose, prefixed with "x".
		Assert.Equal("x" + Math.Max(GameDataSave.AniSkinDeer - skins, GameDataSave.Gold - gold), Game.Text("DropItemPrefab(Clone)/labelNum"));
		Assert.Empty(UI_Manage.GetInstance().uiPlayingUISubBloods.GetComponentsInChildren<UI_PlayingUI_SubBlood>()); // the damage numbers gone
	}

	/// <summary>
	/// Checks that the tutorial advances only on the player's own actions: reaching the enemy,
	/// killing it, picking the drop, drinking the vial, calling and riding the horse, and then
	/// waiting. It ends with the HUD back in PlayingState.
	/// </summary>
	[Fact]
	public void TutorialStepsFollowThePlayersOwnActionsToTheEnd()
	{
		Start(false);
		Assert.Equal("Setp_MoveToDest", Step());
		Assert.Equal("欢迎来到西部世界。\r\n在这里生存你有一些东西需要知道。\r\n达到目标位置。", EngineRuntime.FindByPath("uiTutorial/labelWords").GetComponent<UILabel>().processedText);
		MissionCtrl missions = MissionCtrl.GetInstance();
		Player enemy = G.m_MissionEntity.GetTargetPlayer();
		Assert.IsType<TutorialEnemyAIConfigData>(enemy.m_dAIConfigData); // its own config kept through the enemy's setup
		// Coming within 12 units advances from moving to shooting.
		WalkTo(enemy.GetPosition(), 12f);
		Assert.Equal("Setp_ShootEnemy", Step());
		Game.Tap("buttonMiniMapPack"); // the map waits for its own step
		Game.Tap("uiBackMoneyBlood/buttonBack");
		Assert.Equal("Setp_ShootEnemy", Step());
		// At most 20 shots; the step assert then catches an enemy still alive.
		for (int i = 0; i < 20 && !enemy.m_player.IsDead(); i++)
			Game.Tap("buttonShoot");
		Assert.Equal("Step_EnemyDied", Step());
		Assert.Empty(missions.policePlayers); // no mission giver stood where the enemy did, to be shot first
		EngineRuntime.Run(3f);
		Assert.Equal("Step_GoPickDrops", Step()); // what he drops
		WalkTo(missions.dropItems[0].transform.position, 0.5f);
		Assert.Equal("Step_GetBlood", Step());
		Assert.Equal(1, GameDataSave.MinBloodCurNum); // a blood vial

		// The vial is drunk from the first row of the map list, which brings the count from 1 back
		// to 0.
		Game.Tap("buttonMiniMapPack");
		Game.Tap("uiMapList0/objectButtonUse");
		Assert.Equal(0, GameDataSave.MinBloodCurNum);
		Game.Tap("uiBackMoneyBlood/buttonBack");
		Assert.Equal("Step_CallHorse", Step());
		Game.Tap("buttonHorse");
		Assert.Equal("Step_RidingHorse", Step());
		Assert.True(G.GetIsOnHorse());
		Game.Press("buttonHorseSprint", true);
		// Two seconds of sprinting moves the step to WalkingToTown; the next 9 s run the closing
		// lines until the tutorial ends.
		EngineRuntime.Run(2f);
		Assert.Equal("Step_WalkingToTown", Step());
		EngineRuntime.Run(7f);
		Assert.Equal("你在寻找什么?\r", EngineRuntime.FindByPath("uiTutorial/labelWords").GetComponent<UILabel>().processedText); // the lines after "This is the west", in turn
		EngineRuntime.Run(2f);
		Assert.True(GameDataSave.HasPlayedTutorial);
		Assert.Null(EngineRuntime.FindByPath("uiTutorial/labelWords")); // the words gone with the tutorial
		Vector3 at = G.m_pCtrlPlayer.GetPosition(); // the sprint still held when the HUD went, let go: he stands
		EngineRuntime.Run(2f);
		Assert.Equal(at, G.m_pCtrlPlayer.GetPosition());
		Assert.IsType<GameCtrlStates.PlayingState>(G.gameCtrlEntity.GetFSM().GetCurrentState());
		Assert.True(EngineRuntime.FindByPath("buttonPause").activeInHierarchy);
		Game.Tap("buttonHorse");
		Assert.False(G.GetIsOnHorse());
		Game.Tap("buttonMiniMapPack");
		Assert.True(Game.Shown<UI_Map>());
	}

	/// <summary>
	/// Shooting and reloading away from the enemy drains the ammunition until the store step. The
	/// shotgun (ID 121) must then show as free, cost nothing, and be equippable so the enemy can be
	/// killed with it.
	/// </summary>
	[Fact]
	public void TutorialOutOfAmmoGetsTheFreeShotgunForNothingAndGoesOnWithIt()
	{
		Start(false);
		WalkTo(new Vector3(5, 0, 5), 0.5f); // away from the enemy, out of range
		for (int i = 0; i < 60 && Step() != "Step_WaitingClickStore"; i++)
			Game.Tap(i % 7 == 6 ? "buttonBulletsReload" : "buttonShoot");
		Assert.Equal("Step_WaitingClickStore", Step());

		Game.Tap("buttonStore");
		Game.Tap("buttonGun");
		UI_Shop_EquipmentItem gun = MonoInstance<UI_Shop>.instance.uiEquipmentList.GetComponentsInChildren<UI_Shop_EquipmentItem>().First(item => item.ID == 121);
		Assert.True(gun.labelFree.gameObject.activeInHierarchy);
		Game.Tap(EngineRuntime.PathOf(gun.buttonBuy.gameObject));
		Assert.True(GunLoader.GetGunRealtimeData(121).own);
		// Buying the free gun leaves gold at 0.
		Assert.Equal(0, GameDataSave.Gold);
		Game.Tap(EngineRuntime.PathOf(gun.buttonEquip.gameObject));
		Game.Tap("uiBackMoneyBlood/buttonBack");
		Assert.Equal("Step_UseKnifeAttack", Step());
		Assert.Equal(121, MyPlayerLoader.GetMyPlayerRealtimeData().gun_kind_ID);

		Player enemy = G.m_MissionEntity.GetTargetPlayer();
		WalkTo(enemy.GetPosition(), 12f);
		// The equipped shotgun must kill within six shots.
		for (int i = 0; i < 6 && !enemy.m_player.IsDead(); i++)
			Game.Tap("buttonShoot");
		Assert.Equal("Step_EnemyDied", Step());
	}

	/// <summary>
	/// The arrow either changes the gun id or leaves the player not using a gun. Switching to the
	/// long gun sends the pistol to Root; switching back puts it in the right hand and the long gun
	/// on UpperArm, as SetGunMount does.
	/// </summary>
	[Fact]
	public void WeaponArrowSwitchesTheGunInHand()
	{
		Start(true);
		int before = MyPlayerLoader.GetMyPlayerRealtimeData().gun_kind_ID;
		Game.Tap("uiWeaponCtrl/buttonRight");
		EngineRuntime.Run(1f);
		MyPlayerRealtimeData data = MyPlayerLoader.GetMyPlayerRealtimeData();
		Assert.True(data.gun_kind_ID != before || !data.isUsingGun);

		data.long_gun_ID = 121; // a shotgun beside the pistol: to it and back, the other gun goes to the feet or the back
		G.ChangedWeapon(121, true);
		EngineRuntime.Run(1f);
		Assert.Same(G.myPlayer.Root, G.myPlayer.gunR.transform.parent);
		G.ChangedWeapon(data.pistol_ID, true);
		EngineRuntime.Run(1f);
		Assert.Same(G.myPlayer.RightObject, G.myPlayer.gunR.transform.parent);
		Assert.Same(G.myPlayer.UpperArm, G.myPlayer.gunM.transform.parent);
	}

	/// <summary>
	/// The starting model's head, body and pants renderers carry the default cowboy materials, in
	/// that order.
	/// </summary>
	[Fact]
	public void TheDefaultOutfitIsAHeadABodyAndPants()
	{
		Start(true);
		CharacterModel model = G.myPlayer.Root.GetComponentInChildren<CharacterModel>();
		Assert.Equal(new[] { "cowboy_head_01", "cowboy_body_01", "cowboy_pants_01" },
			new[] { model.Head, model.Body, model.Pants }.Select(r => r.sharedMaterial.name));
	}

	/// <summary>
	/// A 10-point hit lowers blood by exactly 10. A 1000-point hit floors it at 0, marks the player
	/// dead and opens the revive window.
	/// </summary>
	[Fact]
	public void EnemyShotsTakeThePlayersBloodAndKillHim()
	{
		Start(true);
		PlayerBase enemy = G.GetEnermyActiveList()[0];
		MyPlayerRealtimeData data = MyPlayerLoader.GetMyPlayerRealtimeData();
		int blood = data.current_blood;
		enemy.AttackMyPlayer(10);
		Assert.Equal(blood - 10, data.current_blood);
		enemy.AttackMyPlayer(1000);
		EngineRuntime.Run(1f);
		Assert.Equal(0, data.current_blood);
		Assert.True(G.GetIsPlayerDead());
		Assert.True(Game.Shown<UI_DiedRecover>());
	}

	/// <summary>
	/// Row 0 of the non-task animal table sets both the deer count range and their spot; each deer
	/// must stand within 4 units of it.
	/// </summary>
	[Fact]
	public void TheVillagesDeerStandAtTheirTablesSpot()
	{
		Start(true);
		NonTaskAnimalOriData row = NonTaskAnimalLoader.GetNonTaskAnimalOriData(0);
		Vector3 spot = ScenePosCtrl.GetInstance().GetScenePos(row.appearPosType).position;
		Player[] deer = G.GetEnermyActiveList().Select(p => p.m_dPlayer).Where(p => p.m_player.m_dPlayerBaseData.m_dProperty.baseType == PlayerBaseType.Animal).ToArray();
		Assert.InRange(deer.Length, row.min_num, row.max_num);
		foreach (Player one in deer)
			Assert.InRange((one.GetPosition() - spot).magnitude, 0f, 4f); // side by side around it
	}

	/// <summary>
	/// Sender -1 sends a 1000-point BeHurt to a wandering villager. Police must appear 10 to 30
	/// units from the player and, within 10 s, cost him blood.
	/// </summary>
	[Fact]
	public void AKilledTownspersonBringsPoliceThatStandNearThePlayerAndShoot()
	{
		Start(true);
		MissionCtrl missions = MissionCtrl.GetInstance();
		Player walker = missions.nonTaskNonPerNpcPlayers.First(p => p.m_player.aiMode == PlayerBase.AIMode.Wander); // one of the village's walking people
		MessageDispatcher.Instance.DispatchMsg(-1, walker.m_player.ID(), FSMMessageType.BeHurt, 1000f);
		EngineRuntime.Run(1f);
		Assert.NotEmpty(missions.policePlayers);
		foreach (Player police in missions.policePlayers)
			Assert.InRange((police.GetPosition() - G.m_pCtrlPlayer.GetPosition()).magnitude, 10f, 30f);
		MyPlayerRealtimeData data = MyPlayerLoader.GetMyPlayerRealtimeData();
		int blood = data.current_blood;
		EngineRuntime.Run(10f);
		Assert.True(data.current_blood < blood); // they come within range and shoot
	}

	/// <summary>
	/// A 10-point hit keeps the villager in Wander mode, but he must end more than 1 unit farther
	/// from the player after 2 s.
	/// </summary>
	[Fact]
	public void AWoundedTownspersonFleesThePlayer()
	{
		Start(true);
		Player walker = MissionCtrl.GetInstance().nonTaskNonPerNpcPlayers.First(p => p.m_player.aiMode == PlayerBase.AIMode.Wander);
		float away = (walker.GetPosition() - G.m_pCtrlPlayer.GetPosition()).magnitude;
		MessageDispatcher.Instance.DispatchMsg(-1, walker.m_player.ID(), FSMMessageType.BeHurt, 10f); // no gun, attack 0
		EngineRuntime.Run(2f);
		Assert.Equal(PlayerBase.AIMode.Wander, walker.m_player.aiMode);
		Assert.True((walker.GetPosition() - G.m_pCtrlPlayer.GetPosition()).magnitude > away + 1f);
	}

	/// <summary>
	/// The nearer walker, 3 units ahead, is killed by a message, and the farther one stands at 5.
	/// One shot must hit the farther one, and the kill counter must stay 0 because the message kill
	/// is not counted.
	/// </summary>
	[Fact]
	public void AShotPassesThroughACorpseToTheEnemyBehindAndTheKillIsNotCountedAgain()
	{
		Start(true);
		Player[] two = MissionCtrl.GetInstance().nonTaskNonPerNpcPlayers.Where(p => p.m_player.aiMode == PlayerBase.AIMode.Wander).Take(2).ToArray(); // two walkers, not the givers in the list
		Vector3 ahead = G.m_pCtrlPlayer.ctrlPlayer.Heading();
		two[0].SetPosition(G.m_pCtrlPlayer.GetPosition() + ahead * 3f);
		two[1].SetPosition(G.m_pCtrlPlayer.GetPosition() + ahead * 5f);
		MessageDispatcher.Instance.DispatchMsg(-1, two[0].m_player.ID(), FSMMessageType.BeHurt, 1000f);
		Game.Tap("buttonShoot");
		Assert.True(Blood(two[1]) < 100);
		Assert.Equal(0, MissionCtrl.GetInstance().m_dMissionSpecialData.KillEnemyNotOnHorseNum);
	}

	/// <summary>
	/// Walking onto the Bar entrance and tapping follow loads the Bar. The save must keep the
	/// village as the current scene and the door position within 0.5 units.
	/// </summary>
	[Fact]
	public void WalkingIntoTheBarDoorTravelsThereAndSavesWhereThePlayerLeft()
	{
		Start(true);
		WalkTo(SceneInOutPosCtrl.GetInstance().transform.Find("Bar").position, 1f);
		Vector3 left = G.m_pCtrlPlayer.GetPosition();
		Game.Tap("buttonFollow");
		EngineRuntime.Run(10f);
		Assert.Equal("Bar", Application.loadedLevelName);
		Assert.Equal((int)GameScenes.NoviceVillage, GameDataSave.CurrentSceneID);
		Assert.True((GameDataSave.CurrentPlayerPosition - left).magnitude < 0.5f);
		Assert.True(Game.Shown<UI_PlayingUI>());
	}

	// Goods on the ground at the player's feet, as a killed enemy leaves them.
	static void Drop(int goodsID, int num)
	{
		// Placed at the player's own position, so pickup happens without moving.
		GameObject drop = new GameObject("DropItem");
		drop.transform.position = G.m_pCtrlPlayer.GetPosition();
		DropItemCtrl ctrl = drop.AddComponent<DropItemCtrl>();
		ctrl.GoodIDs = goodsID;
		ctrl.GoodNum = num;
		drop.AddComponent<ColliderParam>().collideType = ColliderType.DropItem;
		// Registered with MissionCtrl, which is where the tests look for uncollected drops.
		MissionCtrl.GetInstance().AddDropItems(drop);
	}

	/// <summary>
	/// Goods 2 in a quantity of 1000 must stop at PistolBulletMax; goods 15 in a quantity of 70
	/// adds exactly 70 gold. Both are picked up within 0.5 s.
	/// </summary>
	[Fact]
	public void PickedAmmoFillsThePackUpToItsMaxAndGoldGoesToThePurse()
	{
		Start(true);
		int gold = GameDataSave.Gold;
		Drop(2, 1000);
		Drop(15, 70);
		EngineRuntime.Run(0.5f);
		Assert.Empty(MissionCtrl.GetInstance().dropItems);
		Assert.Equal(GameDataSave.PistolBulletMax, GameDataSave.PistolBullet);
		Assert.Equal("6/" + GameDataSave.PistolBulletMax, Game.Text("uiBulletCtrl/labelBullets"));
		Assert.Equal(gold + 70, GameDataSave.Gold);
	}

	/// <summary>
	/// With a pack of 2, six shots empty the magazine (0/2). The reload can take only those 2
	/// (2/0), and after three more taps the label reads 0/0.
	/// </summary>
	[Fact]
	public void ReloadTakesOnlyWhatThePackHolds()
	{
		Start(true);
		GameDataSave.PistolBullet = 2;
		for (int i = 0; i < 6; i++)
			Game.Tap("buttonShoot");
		Assert.Equal("0/2", Game.Text("uiBulletCtrl/labelBullets"));
		Game.Tap("buttonBulletsReload");
		EngineRuntime.Run(2f);
		Assert.Equal("2/0", Game.Text("uiBulletCtrl/labelBullets"));
		Game.Tap("buttonShoot");
		Game.Tap("buttonShoot");
		Game.Tap("buttonShoot");
		Assert.Equal("0/0", Game.Text("uiBulletCtrl/labelBullets"));
	}
}
