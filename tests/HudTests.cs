/*
 * Every test starts from Game.Returning, whose saved file sets FirstInstallGame_Name to 0 along
 * with whatever counts the test needs, such as ammo, gold, vials or skins. Hurt, Escape and Hint
 * are the helpers that act and read. The asserts look at saved counts, the player's realtime data,
 * and whether FindByPath still finds a HUD part; a part that is hidden is not found.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The fighting HUD and the windows it opens, for a returning player (tutorial done).
public class HudTests
{
	/// <summary>
	/// The data is read anew each time, since each test boots its own world.
	/// </summary>
	static MyPlayerRealtimeData Me { get { return MyPlayerLoader.GetMyPlayerRealtimeData(); } }
	/// <summary>
	/// After BeHurt on the player's controller, one second lets the HUD and the died window catch
	/// up.
	/// </summary>
	static void Hurt(float attack) { GameCtrl.GetInstance().m_pCtrlPlayer.BeHurt(attack); EngineRuntime.Run(1f); }
	static string Hint() { return UI_Manage.GetInstance().uiCommon.uiWordHints.GetComponentInChildren<UILabel>().text; }
	/// <summary>
	/// One frame after the key press lets the key be read before the second of play that follows.
	/// </summary>
	static void Escape() { EngineRuntime.KeyDown(KeyCode.Escape); EngineRuntime.Frame(); EngineRuntime.Run(1f); }

	[Fact]
	public void PauseStopsTimeEscapeResumesAndMainMenuLeavesTheFight()
	{
		Game.Returning(",\"FirstInstallGame_Name\":0");
		Game.Tap("buttonPause");
		Assert.True(Game.Shown<UI_Pause>());
		// Pausing holds game time at 0, and Escape brings it back to 1.
		Assert.Equal(0f, Time.timeScale);
		bool music = GameDataSave.IsMusicOn;
		// The music button flips the saved music flag.
		Game.Tap("UI_Pause/buttonMusic");
		Assert.Equal(!music, GameDataSave.IsMusicOn);
		Escape();
		Assert.False(Game.Shown<UI_Pause>());
		Assert.Equal(1f, Time.timeScale);

		Escape();
		Assert.True(Game.Shown<UI_Pause>());
		// Leaving for the main menu from pause tears the fight down: after 8 s the menu shows and
		// no game controller is left.
		Game.Tap("UI_Pause/buttonMainMenu");
		EngineRuntime.Run(8f);
		Assert.True(Game.Shown<UI_MainMenu>());
		Assert.Null(GameCtrl.GetInstance());
	}

	[Fact]
	public void DeadPlayerRevivesByVideoAtHalfBloodOrRestsInTheBar()
	{
		Game.Returning(",\"FirstInstallGame_Name\":0");
		Hurt(1000);
		Assert.Equal(0, Me.current_blood);
		Assert.True(GameCtrl.GetInstance().GetIsPlayerDead());
		Assert.True(Game.Shown<UI_DiedRecover>());

		// Continue revives at half the max blood, halved as an integer: a max of 125 gives 62.
		Game.Tap("UI_DiedRecover/buttonContinue");
		Assert.Equal(Me.max_blood / 2, Me.current_blood);
		Assert.NotNull(EngineRuntime.FindByPath("uiBloodAddCtrl/objectBuyBullets/buttonBuyBlood")); // half health: the HUD offers a vial
		Assert.False(GameCtrl.GetInstance().GetIsPlayerDead());
		Assert.False(Game.Shown<UI_DiedRecover>());

		Hurt(1000);
		// Rest, chosen instead, loads the bar and starts the player there with 10 blood.
		Game.Tap("UI_DiedRecover/buttonRest");
		EngineRuntime.Run(10f);
		Assert.Equal("Bar", Application.loadedLevelName);
		Assert.Equal(10, Me.current_blood);
	}

	[Fact]
	public void DiedWindowCountsTheDaysFreeRevivesAndHidesTheCountOnceTheyAreUsed()
	{
		Game.Returning(",\"FirstInstallGame_Name\":0");
		AchievementLoader.GetAchievementRealtimeData().spend_gem = 250; // VIP 1, as the fight's start reads it
		PropertyAdd add = GameCtrl.GetInstance().m_pCtrlPlayer.m_dMyCtrlPlayerData.m_dPropertyAdd;
		// The VIP bonus is written into the player's property additions, where the died window
		// reads its free revive count.
		VipDailyBonusLoader.SetVipPropertyAdd(VipDailyBonusLoader.GetVipLevel(), add);
		Hurt(1000);
		Assert.Equal("x" + add.FreeContinueTimes, Game.Text("lFreeTime"));
		Game.Tap("UI_DiedRecover/buttonContinue");
		GameDataSave.FreeRevivalTimesToday = add.FreeContinueTimes; // the day's free revives, taken in the mission's failed window
		Hurt(1000);
		Assert.True(Game.Shown<UI_DiedRecover>());
		// With no free revives left, the count label is gone and the money cost is shown instead.
		Assert.Null(EngineRuntime.FindByPath("lFreeTime"));
		Assert.NotNull(EngineRuntime.FindByPath("UI_DiedRecover/objectMoneyCost"));
	}

	[Fact]
	public void BackpackUsesAVialSellsSkinsAndExpandsWithMaterial()
	{
		// The save holds two small vials, 3 fox skins and 4 of AniSkinBeer.
		Game.Returning(",\"FirstInstallGame_Name\":0,\"MinBloodCurNum_Name\":2,\"AniSkinFox_Name\":3,\"AniSkinBeer_Name\":4");
		Hurt(50);
		Game.Tap("buttonMiniMapPack");
		Assert.True(Game.Shown<UI_Map>());

		// The first list row is the vial; using it raises the blood and drops the count to 1.
		Game.Tap("uiMapList0/objectButtonUse");
		Assert.Equal(1, GameDataSave.MinBloodCurNum);
		Assert.True(Me.current_blood > 50);
		Assert.Null(EngineRuntime.FindByPath("uiBloodAddCtrl/buttonMinBlood")); // and the HUD offers it no more

		Game.Tap("uiMapList0/buttonExpand");
		// Expanding raises the vial max to 6 and spends 3 of the 4 bear skins. The 1 left is too
		// few for a second try, which shows the hint and changes nothing.
		Game.Tap("uiPackExpand/buttonExpand");
		Assert.Equal(6, GameDataSave.MinBloodMaxNum);
		Assert.Equal(1, GoodsLoader.GetDropGoodNumber(DropGoodsType.BearSkin));
		Game.Tap("uiPackExpand/buttonExpand");
		Assert.Equal("你的材料不足！", Hint());
		Assert.Equal(6, GameDataSave.MinBloodMaxNum);
		Game.Tap("uiPackExpand/buttonBack");

		int gold = GameDataSave.Gold;
		Game.Tap("buttonAniSkin");
		Assert.Null(EngineRuntime.FindByPath("uiMapList0/buttonExpand")); // a skin has no capacity to expand
		Game.Tap("uiMapList0/buttonSell");
		// Add raises the sell count to 2, so selling takes the fox skins from 3 to 1 and pays
		// twice the table's sell price.
		Game.Tap("uiPackSell/buttonAdd");
		Game.Tap("uiPackSell/buttonSell");
		Assert.Equal(1, GoodsLoader.GetDropGoodNumber(DropGoodsType.FoxSkin));
		Assert.Equal(gold + 2 * GoodsLoader.GetGoodsOriData(DropGoodsType.FoxSkin).sell_gold, GameDataSave.Gold);

		Game.Tap("uiBackMoneyBlood/buttonBack");
		EngineRuntime.Run(2f);
		Assert.False(Game.Shown<UI_Map>());
		Assert.True(Game.Shown<UI_PlayingUI>());
	}

	[Fact]
	public void HudStoreAndBloodPlusOpenTheShopOnTheirTabs()
	{
		Game.Returning(",\"FirstInstallGame_Name\":0");
		Game.Tap("UI_PlayingUI/buttonStore");
		Assert.True(Game.Shown<UI_Shop>());
		// The HUD's store button opens the shop on the tab labelled 衣服, and the blood plus button
		// opens it on another tab.
		Assert.Equal("衣服", Game.Text("uiEquipmentList/lTypeName"));
		Game.Tap("uiBackMoneyBlood/buttonBack");
		EngineRuntime.Run(2f);
		Assert.False(Game.Shown<UI_Shop>());
		Game.Tap("uiBackMoneyBlood/buttonBloodAdd");
		Assert.True(Game.Shown<UI_Shop>());
		Assert.NotEqual("衣服", Game.Text("uiEquipmentList/lTypeName"));
	}

	[Fact]
	public void WeaponArrowsSwitchBetweenPistolAndKnifeSkippingTheEmptyLongGun()
	{
		Game.Returning(",\"FirstInstallGame_Name\":0");
		Assert.True(Me.isUsingGun);
		Assert.Equal(-1, Me.long_gun_ID);
		// With long_gun_ID at -1, two arrow taps go from the gun to no gun and back to the pistol.
		Game.Tap("uiWeaponCtrl/buttonRight");
		EngineRuntime.Run(1f);
		Assert.False(Me.isUsingGun);
		Game.Tap("uiWeaponCtrl/buttonRight");
		EngineRuntime.Run(1f);
		Assert.True(Me.isUsingGun);
		Assert.Equal(Me.pistol_ID, Me.gun_kind_ID);
	}

	[Fact]
	public void LowReserveOffersQuickBuyPaidWithGold()
	{
		Game.Returning(",\"FirstInstallGame_Name\":0,\"PistolBullet_Name\":10,\"PistolBulletMax_Name\":100,\"Gold_Name\":500");
		Assert.Equal("6/10", Game.Text("uiBulletCtrl/labelBullets"));
		// Quick buy adds 30 rounds for 300 gold, so 10 becomes 40 and 500 becomes 200. With the
		// reserve no longer low, the button goes.
		Game.Tap("objectBuyBullets/buttonBulletsBuy");
		Assert.Equal(40, GameDataSave.PistolBullet);
		Assert.Equal(200, GameDataSave.Gold);
		Assert.Equal("6/40", Game.Text("uiBulletCtrl/labelBullets"));
		Assert.Null(EngineRuntime.FindByPath("objectBuyBullets/buttonBulletsBuy"));
	}

	[Fact]
	public void QuickBuyWithoutGoldGoesToTheStoreGateAndAFullPackIsRefused()
	{
		Game.Returning(",\"FirstInstallGame_Name\":0,\"PistolBullet_Name\":10,\"PistolBulletMax_Name\":100,\"Gold_Name\":0");
		Game.Tap("objectBuyBullets/buttonBulletsBuy");
		// With no gold, nothing is bought and the gold hint is shown.
		Assert.Equal(10, GameDataSave.PistolBullet);
		Assert.Equal("金币不足!", Hint());

		// A max of 10 with 10 held is a full pack, so the buy is refused before any gold is taken.
		GameDataSave.PistolBulletMax = 10;
		GameDataSave.AddGold(1000);
		int gold = GameDataSave.Gold;
		Game.Tap("objectBuyBullets/buttonBulletsBuy");
		Assert.Equal(gold, GameDataSave.Gold);
		Assert.Equal(MyString.PackageIsFull, Hint());
	}

	[Fact]
	public void HurtPlayerDrinksTheBigVialFirstThenIsOfferedToBuy()
	{
		Game.Returning(",\"FirstInstallGame_Name\":0,\"MaxBloodCurNum_Name\":1,\"MinBloodCurNum_Name\":1");
		Hurt(30);
		// After the first hit the big vial is not offered; after the second it is.
		Assert.Null(EngineRuntime.FindByPath("uiBloodAddCtrl/buttonMaxBlood"));
		Hurt(40);
		int blood = Me.current_blood;
		Game.Tap("uiBloodAddCtrl/buttonMaxBlood");
		Assert.Equal(0, GameDataSave.MaxBloodCurNum);
		// The vial's recovery is capped at the max blood.
		Assert.Equal(Mathf.Min(Me.max_blood, blood + BloodLoader.GetBloodOriData(true).recover_blood), Me.current_blood);

		// An attack of current minus max plus 50 aims the blood at 50 below max, whatever it was:
		// at 95 of 100 the attack is 45.
		Hurt(Me.current_blood - Me.max_blood + 50);
		Game.Tap("uiBloodAddCtrl/buttonMinBlood");
		Assert.Equal(0, GameDataSave.MinBloodCurNum);
		Hurt(Me.current_blood - Me.max_blood + 70);
		// With both vials gone, a further hurt offers a vial for sale.
		Assert.NotNull(EngineRuntime.FindByPath("uiBloodAddCtrl/objectBuyBullets/buttonBuyBlood"));
	}

	[Fact]
	public void MiniMapShowsTheSpotsAndItsPackButtonOpensTheMap()
	{
		Game.Returning(",\"FirstInstallGame_Name\":0");
		EngineRuntime.Run(1f);
		// A second after the start, the mission giver's icon has been placed away from the mini
		// map's origin.
		Assert.Contains(Icons(), i => i.hintsType == MiniMapHintsType.MissionMainPos && i.transform.localPosition != Vector3.zero);
		Game.Tap("uiMiniMapCtrl/buttonMiniMapPack");
		Assert.True(Game.Shown<UI_Map>());
		Assert.Contains(UI_Map.instance.GetComponentsInChildren<UI_Map_Icon>(), i => i.hintsType == MiniMapHintsType.MissionMainPos);
	}

	[Fact]
	public void AcceptedMissionShowsItsStageAndGoalsOnTheHudAndTheNextStageReplacesIt()
	{
		Game.Returning(",\"FirstInstallGame_Name\":0");
		Assert.Null(EngineRuntime.FindByPath("uiMissionDescribe/lMissionDescribe")); // no mission yet
		MyCtrlPlayer me = GameCtrl.GetInstance().m_pCtrlPlayer;
		// Single needs exactly one active mission giver collider. The player is put on it so that
		// follow and then accept take the main mission.
		me.ctrlPlayer.SetPosition(UnityEngine.Object.FindObjectsOfType(typeof(ColliderParam)).Cast<ColliderParam>()
			.Single(p => p.gameObject.active && p.collideType == ColliderType.MissionMainSender).transform.position);
		EngineRuntime.Run(1f);
		Game.Tap("buttonFollow");
		Game.Tap("uiMAccept/buttonAccept");
		Assert.DoesNotContain(Icons(), i => i.hintsType == MiniMapHintsType.MissionMainPos); // the giver's icon goes, the destination's comes
		Assert.Contains(Icons(), i => i.hintsType == MiniMapHintsType.ArrivePos);
		Assert.Equal("主线任务", Game.Text("uiMissionDescribe/lMissionName"));
		Assert.Equal("去看看[17B5FF]破房子[-]", Game.Text("uiMissionDescribe/lMissionDescribe"));
		Assert.Equal("2次爆头", Game.Text("uiMissionDescribe/lMissionSpecial1"));
		Assert.Equal("超过50%的命中率", Game.Text("uiMissionDescribe/lMissionSpecial2"));

		// Standing on the stage's target position finishes it within 2 s: the next stage's goal
		// replaces the text and the arrive icon goes.
		me.ctrlPlayer.SetPosition(GameCtrl.GetInstance().m_MissionEntity.m_dMissiondata.m_dTargetPos);
		EngineRuntime.Run(2f);
		Assert.Equal("杀死所有[E71E1D]敌人[-]", Game.Text("uiMissionDescribe/lMissionDescribe"));
		Assert.DoesNotContain(Icons(), i => i.hintsType == MiniMapHintsType.ArrivePos);
	}

	/// <summary>
	/// The mini map's icons are read fresh for each assert.
	/// </summary>
	static System.Collections.Generic.List<UI_MiniMap_Icon> Icons()
	{
		return UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.GetIconList();
	}
}
