/*
 * Checks the main menu's windows without entering a fight. OpenShop boots, sets gold and gems and
 * opens the store on a tab; the tests then tap buttons by path and compare labels, saved counts
 * and hints. Several tests switch an AssetsManager flag on around a single tap or message and put
 * it back at once, since Game.Boot restores statics only on GameDataSave, InputPool, MissionData
 * and Adunion4Unity. Find and Clothes turn table IDs into the names the windows show, and one test
 * boots again on the same data folder to check what was saved.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The menu-side jobs (shop supplies, chests, clothes info, weapon upgrade, VIP, store, offer, free reward, achievements, characters).
public class MenuJobTests
{
	static UI_Shop Shop { get { return MonoInstance<UI_Shop>.instance; } }
	static string Hint() { return Game.Text("uiWordHints/labelWords"); }
	/// <summary>
	/// This is true when FindByPath finds the object, so a hidden button counts as not active.
	/// </summary>
	static bool Active(string path) { return EngineRuntime.FindByPath(path) != null; }

	/// <summary>
	/// HasShowBoxHelp is set before the store opens, and a null tab leaves the shop on the tab it
	/// opens with.
	/// </summary>
	static void OpenShop(string tab, int gold, int gem = 0)
	{
		Game.Boot();
		GameDataSave.Gold = gold;
		GameDataSave.Gem = gem;
		GameDataSave.HasShowBoxHelp = true;
		Game.Tap("buttonStore");
		if (tab != null) Game.Tap(tab);
	}

	[Fact]
	public void AmmoIsBoughtForTheRoomLeftThenRefusedAndAVialIsBought()
	{
		OpenShop("buttonSupplies", 1000);
		// The pack is five short of its max, so the ammo buy can add only 5.
		GameDataSave.PistolBullet = GameDataSave.PistolBulletMax - 5;
		Game.Tap("ShopItemPrefab(Clone)/buttonBuy");
		Assert.Equal(GameDataSave.PistolBulletMax, GameDataSave.PistolBullet);
		Assert.Equal(950, GameDataSave.Gold); // 30 for 300 gold: 5 for 50
		// A full pack refuses the second buy and charges nothing.
		Game.Tap("ShopItemPrefab(Clone)/buttonBuy");
		Assert.Equal(950, GameDataSave.Gold);
		Assert.Equal(MyString.PackageIsFull, Hint());

		int vials = GameDataSave.MinBloodCurNum;
		// The second item, a small vial, costs 200, taking the gold from 950 to 750.
		Game.Tap("ShopItemPrefab(Clone)#2/buttonBuy");
		Assert.Equal(vials + 1, GameDataSave.MinBloodCurNum);
		Assert.Equal(750, GameDataSave.Gold);
	}

	[Fact]
	public void SuppliesAreRefusedWhenFullOrUnaffordableAndOffWhiteAVialComesByVideo()
	{
		OpenShop("buttonSupplies", 100);
		// Vials at their max refuse the buy.
		GameDataSave.MinBloodCurNum = GameDataSave.MinBloodMaxNum;
		Game.Tap("ShopItemPrefab(Clone)#2/buttonBuy");
		Assert.Equal(MyString.PackageIsFull, Hint());
		GameDataSave.RilfeBullet = 0;
		// Item 5 is too dear at 100 gold, so the rifle ammo stays 0.
		Game.Tap("ShopItemPrefab(Clone)#5/buttonBuy");
		Assert.Equal("金币不足!", Hint());
		Assert.Equal(0, GameDataSave.RilfeBullet);

		GameDataSave.MinBloodCurNum = 0;
		// With isWhite off, the vial comes for no gold. The flag goes back on right after the tap,
		// since Boot does not reset AssetsManager.
		AssetsManager.isWhite = false;
		Game.Tap("ShopItemPrefab(Clone)#2/buttonBuy");
		AssetsManager.isWhite = true;
		Assert.Equal(1, GameDataSave.MinBloodCurNum);
		Assert.Equal(100, GameDataSave.Gold);
	}

	[Fact]
	public void AChestIsBoughtAndOpenedAndTheShopStillClosesAfter()
	{
		OpenShop("buttonBox", 5000, 10);
		// The help window opens and closes by its own back button.
		Game.Tap("buttonHelp");
		Game.Tap("uiHelp/buttonBack");
		Assert.False(Active("uiHelp/buttonBack"));
		Game.Tap("buttonRefresh");
		Assert.Equal(6, GameDataSave.Gem); // 2 gems an hour of the wooden chest's 2

		int opened = AchievementLoader.GetAchievementRealtimeData().open_chest_num;
		// The wooden chest costs 1000 gold, adds one to the chests opened, and shows its find.
		Game.Tap("ShopItemPrefab(Clone)/buttonBuy");
		EngineRuntime.Run(2f);
		Assert.Equal(4000, GameDataSave.Gold);
		Assert.Equal(opened + 1, AchievementLoader.GetAchievementRealtimeData().open_chest_num);
		Assert.Equal("你在木箱中找到这个:", Game.Text("uiBoxGet/lDescribe"));
		Game.Tap("objectRewardNow/buttonOk");
		Game.Tap("uiBackMoneyBlood/buttonBack");
		Assert.False(Game.Shown<UI_Shop>());
		Assert.True(Game.Shown<UI_MainMenu>());
	}

	[Fact]
	public void AFindThatDoesNotFitWaitsOnTheChestUntilTakenOrDropped()
	{
		OpenShop(null, 0);
		BoxRealtimeData box = BoxLoader.GetBoxRealtimeData();
		box.HasLaterRewardWooden = true;
		// The wooden chest holds 10 of goods 2 as a reward kept for later, while the pack is full.
		box.boxDropTypeWooden = BoxDropType.Goods;
		box.boxDropIDWooden = 2; // pistol ammo
		box.boxDropNumWooden = 10;
		GameDataSave.PistolBullet = GameDataSave.PistolBulletMax;
		Game.Tap("buttonBox");
		Game.Tap("ShopItemPrefab(Clone)/buttonOpen");
		Assert.Equal("手枪子弹", Game.Text("uiBoxGet/lItemName"));
		// With the pack full there is no OK button, only later or drop.
		Assert.False(Active("uiBoxGet/objectRewardNow/buttonOk"));
		Game.Tap("uiBoxGet/objectRewardLater/buttonLater");
		// Later keeps the reward on the chest; drop then clears it and gives nothing.
		Assert.True(box.HasLaterRewardWooden);
		Game.Tap("ShopItemPrefab(Clone)/buttonOpen");
		Game.Tap("objectRewardLater/buttonDrop");
		Assert.False(box.HasLaterRewardWooden);
		Assert.Equal(GameDataSave.PistolBulletMax, GameDataSave.PistolBullet);

		box.HasLaterRewardWooden = true;
		GameDataSave.PistolBullet = 0;
		Game.Tap("buttonClothes");
		// Switching to clothes and back shows the chest list afresh with the reward waiting again.
		Game.Tap("buttonBox");
		Game.Tap("ShopItemPrefab(Clone)/buttonOpen");
		// With room in the pack, opening gives the 10 at once, clears the reward and puts the
		// chest back up for sale.
		Assert.Equal(10, GameDataSave.PistolBullet);
		Assert.False(box.HasLaterRewardWooden);
		Assert.False(Active("objectRewardLater/buttonDrop"));
		Assert.True(Active("ShopItemPrefab(Clone)/buttonBuy"));
	}

	/// <summary>
	/// Names the wooden chest's find at a level from the table of its kind; goods, and any other
	/// kind, fall through to the goods table.
	/// </summary>
	static string Find(BoxDropLevel level)
	{
		BoxDropType type = BoxDropType.Null;
		int id = 0, n = 0;
		BoxLoader.GetBoxDropItem(BoxType.Wooden, level, ref type, ref id, ref n);
		switch (type)
		{
			case BoxDropType.Guns: return GunLoader.GetGunOriData(id).name;
			case BoxDropType.Knifes: return KnifeLoader.GetKnifeOriData(id).name;
			case BoxDropType.Clothes: return ClothesLoader.GetClothesOriDataID(id).name;
		}
		return GoodsLoader.GetGoodsOriData(id).name;
	}

	[Fact]
	public void ARareFindIsDroppedOnceAndNeverAgainOnceOwned()
	{
		OpenShop("buttonBox", 0);
		string veryRare = Find(BoxDropLevel.VeryRare), rare = Find(BoxDropLevel.Rare);
		var finds = new List<string>();
		for (int i = 0; i < 60; i++)
		{
			// Ammo and vials are emptied before each show, so a goods find has room.
			GameDataSave.PistolBullet = GameDataSave.MinBloodCurNum = 0;
			Shop.uiBoxGet.Show(0);
			finds.Add(Game.Text("uiBoxGet/lItemName"));
		}
		// Of 60 wooden finds, the rare one comes exactly once, the very rare one at most once, and
		// the common one at least once.
		Assert.Equal(1, finds.Count(f => f == rare));
		Assert.True(finds.Count(f => f == veryRare) <= 1);
		Assert.Contains(Find(BoxDropLevel.Common), finds);
	}

	static int Clothes(string name)
	{
		// First throws when no clothes kind has that name.
		return ClothesLoader.GetClothesKindIDs().First(id => ClothesLoader.GetClothesOriDataID(id).name == name);
	}

	[Fact]
	public void ASuitIsEquippedPieceByPieceShowsItsBonusAndIsKeptAfterARestart()
	{
		// The data folder is kept so that the second Boot reads what this run saved.
		string data = Game.Boot();
		GameDataSave.AddGold(10000);
		Game.Tap("buttonStore");
		// Items 4 to 6 are bought and equipped one at a time.
		for (int i = 4; i <= 6; i++)
		{
			Game.Tap("ShopItemPrefab(Clone)#" + i + "/buttonBuy");
			Game.Tap("ShopItemPrefab(Clone)#" + i + "/buttonEquip");
		}
		// The three pieces together show defence 15 and a +30 bonus.
		Assert.Equal("15", Game.Text("uiClothesInfo/lDefence"));
		Assert.Equal("+30", Game.Text("objectProperty/lProperty"));
		Assert.True(Active("ShopItemPrefab(Clone)/buttonEquip"));
		int gold = GameDataSave.Gold;
		Game.Tap("uiBackMoneyBlood/buttonBack");
		Game.Tap("buttonMoreGame");
		Game.Tap("buttonYes");

		// Booting on the same folder, the three pieces found by name are still worn, item 5 shows
		// neither buy nor equip, and gold is what was left.
		Game.Boot(data);
		MyPlayerRealtimeData me = MyPlayerLoader.GetMyPlayerRealtimeData();
		Assert.Equal(new[] { Clothes("警长帽"), Clothes("警长马甲"), Clothes("警长长裤") }, new[] { me.head_ID, me.body_ID, me.pant_ID });
		Game.Tap("buttonStore");
		Assert.False(Active("ShopItemPrefab(Clone)#5/buttonBuy"));
		Assert.False(Active("ShopItemPrefab(Clone)#5/buttonEquip"));
		Assert.Equal(gold, GameDataSave.Gold);
	}

	[Fact]
	public void AGunIsUpgradedWithGoldAndPartsUntilThePartsRunShort()
	{
		OpenShop(null, 5000);
		GameDataSave.HasPlayedTutorial = true; // a returning player: the owned gun's upgrade hint, closed by a tap anywhere
		Game.Tap("buttonGun");
		Assert.Equal("使用配件可以升级你的武器", Game.Text("uiTutorial/labelWords"));
		Game.Tap("uiEquipmentList/lTypeName");
		Assert.Null(EngineRuntime.FindByPath("uiTutorial/labelWords"));
		int parts = GameDataSave.GunPart1;
		// One upgrade costs 500 gold and 5 of part 1, and the label moves to level 2.
		Game.Tap("uiPentagon/buttonUpgrade");
		Game.Tap("uiUpgrade/buttonUpgrade");
		Assert.Equal("2级", Game.Text("uiUpgrade/labelCurLevel"));
		Assert.Equal(4500, GameDataSave.Gold);
		Assert.Equal(parts - 5, GameDataSave.GunPart1);
		// The second try lacks parts, so the hint shows and GunLoader's level for gun 0 still
		// reads 1.
		Game.Tap("uiUpgrade/buttonUpgrade");
		Assert.Equal("你没有足够的配件！", Hint());
		Assert.Equal(1, GunLoader.GetGunRealtimeData(0).currentLevel);
	}

	[Fact]
	public void UpgradesTakeEachPartInTurnAndGoldByTheTableUpToTheMaxLevel()
	{
		OpenShop("buttonGun", 0);
		// There are plenty of parts but no gold, so the gold hint comes first.
		GameDataSave.GunPart1 = GameDataSave.GunPart2 = GameDataSave.GunPart3 = GameDataSave.GunPart4 = 100;
		Game.Tap("uiPentagon/buttonUpgrade");
		Game.Tap("uiUpgrade/buttonUpgrade");
		Assert.Equal("金币不足!", Hint());

		GameDataSave.Gold = 100000;
		for (int i = 0; i < 10; i++) Game.Tap("uiUpgrade/buttonUpgrade");
		// The gold spent is the table's price for levels 1 to 10 of gun 0.
		int cost = Enumerable.Range(1, 10).Sum(l => GunLoader.GetOwnedGunLevelData(0, l).price_gold);
		Assert.Equal(100000 - cost, GameDataSave.Gold);
		// The ten upgrades took 45 each of parts 1 to 3 and 5 of part 4, starting from 100 each.
		Assert.Equal(new[] { 55, 55, 55, 95 }, new[] { GameDataSave.GunPart1, GameDataSave.GunPart2, GameDataSave.GunPart3, GameDataSave.GunPart4 });
		// At level 11 the gun is at its max, so there is no upgrade button.
		Assert.Equal("11级", Game.Text("uiUpgrade/labelCurLevel"));
		Assert.Equal("最大", Game.Text("uiUpgrade/labelPowerAfter"));
		Assert.False(Active("uiUpgrade/buttonUpgrade"));
		Assert.False(MonoInstance<UI_Shop_Upgrade>.instance.labelNeedNum.gameObject.activeInHierarchy); // no part row at the max
	}

	[Fact]
	public void AWatchedShopVideoGivesAThousandGoldThroughItsDialog()
	{
		OpenShop(null, 0);
		AndroidUnityInteract.ShowShopAds(Shop.UnityAdsPlayedSuccessed); // what the (hidden) free-video button does
		EngineRuntime.Run(1f);
		Game.Tap("uiUnityAdsGet/buttonOk");
		// The gold is read from PlayerPrefs, so the thousand is in the saved store and not only in
		// memory.
		Assert.Equal(1000, PlayerPrefs.GetInt("Gold_Name", 0));
	}

	[Fact]
	public void TheVipGiftIsGivenOnceADayFromLevelTwo()
	{
		OpenShop(null, 0);
		// Spending 500 gems gives level 2, with 1000 as the next threshold.
		AchievementLoader.GetAchievementRealtimeData().spend_gem = 500;
		Game.Tap("btVip");
		Assert.Equal("2", Game.Text("UI_VipWindow/lCurLevel"));
		Assert.Equal("500/1000", Game.Text("UI_VipWindow/lProgress"));
		Game.Tap("btGift");
		Assert.True(Active("uiShopVipGet/btOK"));
		// The gift records today's server day, so a second tap on the same day brings no dialog.
		Assert.Equal(MathfVec.GetServeDayTime(), GameDataSave.VipRewardDay);
		Game.Tap("uiShopVipGet/btOK");
		Game.Tap("btGift");
		Assert.False(Active("uiShopVipGet/btOK"));
		Game.Tap("UI_VipWindow/buttonBack");
		Assert.False(Game.Shown<UI_VipWindow>());
	}

	[Fact]
	public void VipPointsAreGemsAndGoldOverTwoHundredSpentAndLevelOneHasNoGift()
	{
		OpenShop(null, 2000);
		AchievementRealtimeData a = AchievementLoader.GetAchievementRealtimeData();
		// These are the point thresholds for levels 1 to 7.
		int[] need = { 250, 500, 1000, 1600, 2400, 3600, 5000 };
		for (int l = 0; l < need.Length; l++)
		{
			a.spend_gold = 0;
			a.spend_gem = need[l] - 1;
			Assert.Equal(l, VipDailyBonusLoader.GetVipLevel());
			a.spend_gem = 0;
			// Every 200 gold counts as one point: at l = 0, 249 gems give level 0 and 50000 gold
			// give level 1.
			a.spend_gold = need[l] * 200;
			Assert.Equal(l + 1, VipDailyBonusLoader.GetVipLevel());
		}
		a.spend_gold = 0;
		Game.Tap("ShopItemPrefab(Clone)#4/buttonBuy");
		// Item 4 costs 1500 gold, which is 7 points: 1500 / 200 rounded down.
		Assert.Equal(1500, a.spend_gold);
		Assert.Equal(7, VipDailyBonusLoader.GetVipPoints());

		// With 250 gems added the total is 257 points, level 1 and below the 500 of level 2, so
		// the gift gives nothing.
		a.spend_gem = 250;
		Game.Tap("btVip");
		Game.Tap("btGift");
		Assert.False(Active("uiShopVipGet/btOK"));
	}

	[Fact]
	public void TheStoreScreenListsGoldAndGemPacksAndAPackEndsUnpaid()
	{
		OpenShop(null, 0);
		// With showBuyDialog on, the gold pack bought below ends unpaid and gold stays 0.
		AssetsManager.showBuyDialog = true;
		Game.Tap("buttonGoldAdd");
		Assert.Equal("金币", Game.Text("UI_Store/labelName"));
		Assert.Equal("30元", Game.Text("storeItems5/labelMoney"));
		Assert.Equal("350000", Game.Text("storeItems5/labelCoin"));
		Game.Tap("storeItems2/buttonBuy");
		Assert.Equal(0, GameDataSave.Gold);
		Game.Tap("UI_Store/buttonBack");
		Assert.False(Game.Shown<UI_Store>());
		Game.Tap("buttonGemAdd");
		AssetsManager.showBuyDialog = false;
		Assert.Equal("钻石", Game.Text("UI_Store/labelName"));
		Assert.Equal("50", Game.Text("storeItems0/labelCoin"));
		Game.Tap("UI_Store/buttonBack");
		// With showBuyDialog back off, the gem button shows a hint instead of the store.
		Game.Tap("buttonGemAdd");
		Assert.Equal("钻石不足!", Hint());
	}

	[Fact]
	public void TheSpecialOfferGoesUnpaidIsMarkedSeenOnBackAndLosesABoughtOffer()
	{
		Game.Boot();
		AssetsManager.showSpecialOffer = true;
		// The flag is on only for the show message and is reset at once, since Boot leaves
		// AssetsManager alone.
		UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_SpecialOffer_Show, UIWindows.MainMenu);
		AssetsManager.showSpecialOffer = false;
		EngineRuntime.Run(1f);
		// Three offers, paged by the arrows, each arrow hidden at its end of the carousel (it opens on the first).
		Assert.Equal("￥6.00", Game.Text("UI_SpecialOffer/labelCost"));
		Assert.Null(EngineRuntime.FindByPath("UI_SpecialOffer/buttonLeft"));
		Game.Tap("UI_SpecialOffer/buttonRight");
		Game.Tap("UI_SpecialOffer/buttonRight");
		Assert.Equal("￥30.00", Game.Text("UI_SpecialOffer/labelCost"));
		Assert.Null(EngineRuntime.FindByPath("UI_SpecialOffer/buttonRight"));
		Game.Tap("UI_SpecialOffer/buttonLeft");
		Assert.Equal("￥12.00", Game.Text("UI_SpecialOffer/labelCost"));
		// Buy leaves the offer not bought; back marks the offer clicked and closes it.
		Game.Tap("UI_SpecialOffer/buttonBuy");
		Assert.False(LimitedOfferLoader.GetLimitedOfferRealtimeData(0).Buyed);
		Game.Tap("UI_SpecialOffer/buttonBack");
		Assert.True(GameDataSave.HasClickedSpecialOffer);
		Assert.False(Game.Shown<UI_SpecialOffer>());

		// Each Boot resets paid, because it is an Adunion4Unity static.
		Adunion4Unity.paid = true;
		BillingManager.instance.callBilling(12); // a bought offer leaves the carousel
		EngineRuntime.Run(1f);
		AssetsManager.showSpecialOffer = true;
		UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_SpecialOffer_Show, UIWindows.MainMenu);
		AssetsManager.showSpecialOffer = false;
		EngineRuntime.Run(1f);
		// The carousel's grid holds one child per offer: the three offers less the one bought.
		Assert.Equal(2, MonoInstance<UI_SpecialOffer>.instance.uiGrid.transform.childCount);
	}

	[Fact]
	public void TheFreeRewardGivesAThousandGoldAndCountsTheDaysGifts()
	{
		Game.Boot();
		int gold = GameDataSave.Gold;
		for (int times = 1; times <= 2; times++)
		{
			// Each show and tap adds 1000 to the saved gold and counts one more gift today.
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_FreeReward_Show, null);
			EngineRuntime.Run(1f);
			Game.Tap("buttonFreeReward");
			Assert.Equal(gold + 1000 * times, PlayerPrefs.GetInt("Gold_Name", 0));
			Assert.Equal(times, GameDataSave.FreeRewardTimes);
		}
		Assert.Equal(MathfVec.GetServeDayTime(), GameDataSave.LastFreeRewardDay);
		Assert.False(Game.Shown<UI_FreeReward>());
	}

	[Fact]
	public void AFinishedAchievementIsClaimedOnceAndCharactersArePagedRound()
	{
		Game.Boot();
		// Spending 10000 gold completes the first row's goal. Claiming pays 2000 once and hides
		// the claim button.
		AchievementLoader.GetAchievementRealtimeData().spend_gold = 10000;
		int gold = GameDataSave.Gold;
		Game.Tap("buttonAchievement");
		Assert.Equal("花费10000金币", Game.Text("UI_Achievement/labelDescribe"));
		Assert.Equal("可领取", Game.Text("UI_Achievement/labelState"));
		Game.Tap("UI_Achievement/buttonClaim");
		Assert.Equal(gold + 2000, GameDataSave.Gold);
		Assert.Equal("已领取", Game.Text("UI_Achievement/labelState"));
		Assert.False(Active("UI_Achievement/buttonClaim"));
		Game.Tap("UI_Achievement/buttonBack");
		Assert.False(Game.Shown<UI_Achievement>());
		// A row for each counter the game counts, and none on another.
		Assert.Equal(typeof(AchievementRealtimeData).GetFields().Select(f => f.Name).Where(n => n != "hasReward").OrderBy(n => n),
			AchievementLoader.GetAchievementKindIDs().Select(id => AchievementLoader.GetAchievementOriData(id).counter).OrderBy(n => n));

		// The character window opens on page 1 of 11; left wraps round to 11 and right wraps back
		// to 1.
		UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Character_Show, UIWindows.Pause);
		EngineRuntime.Run(1f);
		Game.Tap("UI_Character/buttonLeft");
		Assert.Equal("11/11", Game.Text("UI_Character/labelPage"));
		Game.Tap("UI_Character/buttonRight");
		Assert.Equal("1/11", Game.Text("UI_Character/labelPage"));
	}
}
