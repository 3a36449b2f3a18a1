/*
 * Holds resource paths, sprite and icon names, shop price tables and Chinese display text in
 * public static fields, plus static lookup methods that turn game enums and config IDs into those
 * strings. The lookups depend on array position: each switch maps an enum value to a fixed index,
 * so an array's order is part of its contract, and reordering or inserting an entry silently
 * changes what every caller gets. GetDailyBounsName and GetDailyBounsNum combine these tables with
 * data fetched by ID through GoodsLoader, GunLoader and KnifeLoader, so their results depend on
 * those loaders returning data for the ID passed.
 */
using UnityEngine;

/// <summary>
/// Every member is static, so the class is used through its name; none of the shown code touches an
/// instance or a scene object.
/// </summary>
public class MyString:MonoBehaviour {

	//--------------------------------------------------------------------//
	//static class name
	//--------------------------------------------------------------------//
	public static string GunsDir             = "Configs/guns";
	public static string KnifesDir           = "Configs/knifes";
	public static string BulletsDir          = "Configs/bullets";
	public static string BloodsDir           = "Configs/bloods";
	public static string MyPlayerDir         = "Configs/myplayer";
	public static string ClothesDir          = "Configs/clothes";
	public static string GoodsDir            = "Configs/goods";
	public static string DropItemDir         = "Configs/item_drop";
	public static string CollectableDir      = "Configs/collectable";
	public static string DailyBonusDir       = "Configs/daily_bonus";
	public static string LimitedOfferDir     = "Configs/limited_offer";
	public static string VipDailyBonusDir    = "Configs/vip_daily_bonus";
	//---missions---
	public static string MissionsMainDir            = "Configs/mission_main";
	public static string MissionBranchsDir          = "Configs/mission_branch";
	public static string DailyMissionsDir           = "Configs/daily_quest";
	public static string MissionArriveDesDir        = "Configs/mission_arrive_des";
	public static string MissionArriveSceneDir      = "Configs/mission_arrive_scene";
	public static string MissionSmallGameDir        = "Configs/mission_small_game";
	public static string MissionKillEnemyDir        = "Configs/mission_kill_enemy";
	public static string MissionFindGoodsDir        = "Configs/mission_find_goods";
	public static string MissionKillZombiesDir      = "Configs/mission_kill_zombies";
	public static string MissionFindNpcDir          = "Configs/mission_find_npc";
	public static string MissionBringBackDir        = "Configs/mission_bring_back";
	/// <summary>
	/// The NonTask entries split characters into plain, animal, permanent and non-permanent groups,
	/// each with its own path.
	/// </summary>
	public static string NonTaskNpcDir              = "Configs/non_task_npc";
	public static string NonTaskAnimalsDir          = "Configs/non_task_animal";
	public static string NonTaskPermanentNpcDir    = "Configs/non_task_permanent_npc";
	public static string NonTaskNonPermanentNpcDir = "Configs/non_task_non_permanent_npc"; //one come+go permanent is here
	public static string BoxsDir             = "Configs/boxs";
	public static string BoxDropDir          = "Configs/box_drop";
	public static string PoliceDir           = "Configs/police";
	public static string EnemyNpcDir         = "Configs/enemy_npc";
	public static string EnemyOgreBossDir    = "Configs/enemy_ogreboss";
	public static string EnemyOgreDir        = "Configs/enemy_ogre";
	public static string EnemyZombiesDir     = "Configs/enemy_zombies";
	public static string AnimalDir           = "Configs/animal";
	public static string HorseDir            = "Configs/horse";
	public static string ShootGamesDir       = "Configs/game_shoot";
	public static string DrawGamesDir        = "Configs/game_draw";
	public static string RideGamesDir        = "Configs/game_ride";
	public static string AchievementsDir     = "Configs/achievement";


	//horse material'sname's head
	public static string HorseMaterialDir = "Materials/Horse/";
	public static string WolfMaterialDir = "Materials/Wolf/";
	public static string FarmerMaterialDir = "Materials/Farmer/";


	//Cowboys
	public static string[] CowboyClothesName =
	{"cowboy_head_01",  "cowboy_head_02",  "cowboy_head_03",  "cowboy_head_04",  "cowboy_head_05",  "cowboy_head_06",  "cowboy_head_07",  "cowboy_head_08",
	 "cowboy_body_01",  "cowboy_body_02",  "cowboy_body_03",  "cowboy_body_04",  "cowboy_body_05",  "cowboy_body_06",  "cowboy_body_07",  "cowboy_body_08",
	 "cowboy_pants_01", "cowboy_pants_02", "cowboy_pants_03", "cowboy_pants_04", "cowboy_pants_05", "cowboy_pants_06", "cowboy_pants_07", "cowboy_pants_08"};

	//Guns name
	public static string[] GunName =
	{"gun01","gun02","gun03","gun04","gun05","gun06","gun07","gun08","gun09","gun10","gun11","gun12","gun13","gun14","gun15","gun16"};

	//Knife name
	public static string[] KnifeName =
	{"knife_01","knife_02","knife_03","knife_04","knife_05","knife_06","knife_07","knife_08"};
	
	//horse material name
	public static string[] HorseMaterialName =
	{"horse_01","horse_02","horse_03","horse_04","horse_05","horse_06"};



	//store
	public static string[] ShopEquipButtonBack = {"BT_Main_selectedwindow","BT_Main_unselectedwindow"};
	public static string[] ShopEquipClothes    = {"UI_Shop_darkclothes","UI_Shop_lightclothes"};

	/// <summary>
	/// There are 30 entries. Indices 0-21 are gun sprites: Gun_01 to Gun_16, then Gun_18, 19, 22,
	/// 24, 25 and 26. Indices 22-29 are eight knife sprites, and GetDailyBounsName relies on the
	/// knives starting at index 22.
	/// </summary>
	public static string[] UIShopWeaponName    = {"Gun_01","Gun_02","Gun_03","Gun_04","Gun_05","Gun_06","Gun_07","Gun_08","Gun_09","Gun_10",
												  "Gun_11","Gun_12","Gun_13","Gun_14","Gun_15","Gun_16","Gun_18","Gun_19","Gun_22","Gun_24","Gun_25","Gun_26",
	                                              "knige_01","knige_02","knige_03","knige_04","knige_05","knige_06","knige_07","knige_08"};

	/// <summary>
	/// Holds the same 30 names in the same order as UIShopWeaponName. The two arrays are separate
	/// objects, so an edit to one does not reach the other.
	/// </summary>
	public static string[] UIPlayingWeaponName ={"Gun_01","Gun_02","Gun_03","Gun_04","Gun_05","Gun_06","Gun_07","Gun_08","Gun_09","Gun_10",
													"Gun_11","Gun_12","Gun_13","Gun_14","Gun_15","Gun_16","Gun_18","Gun_19","Gun_22","Gun_24","Gun_25","Gun_26",
	                                                "knige_01","knige_02","knige_03","knige_04","knige_05","knige_06","knige_07","knige_08"};

	public static string[] BulletsBloodUIName  = {"UI_Shop_revolverbulletICON","UI_Shop_bloodvialxiaoICON","UI_Shop_shotgunbulletICON","UI_Shop_bloodvialdaICON","UI_Shop_riflebulletICON"};	
    public static string[] BoxsUIName   = {"UI_Shop_ironchests","UI_Shop_copperchests","UI_Shop_silverchests","UI_Shop_goldchests"};
	

	/// <summary>
	/// Uses the same layout as CowboyClothesName: UP1-8 at 0-7, MIDDLE1-8 at 8-15 and DOWN1-8 at
	/// 16-23.
	/// </summary>
	public static string[] ClothesUIName       = {"UI_Shop_clothesUP1","UI_Shop_clothesUP2","UI_Shop_clothesUP3","UI_Shop_clothesUP4","UI_Shop_clothesUP5","UI_Shop_clothesUP6","UI_Shop_clothesUP7","UI_Shop_clothesUP8",
						                          "UI_Shop_clothesMIDDLE1","UI_Shop_clothesMIDDLE2","UI_Shop_clothesMIDDLE3","UI_Shop_clothesMIDDLE4","UI_Shop_clothesMIDDLE5","UI_Shop_clothesMIDDLE6","UI_Shop_clothesMIDDLE7","UI_Shop_clothesMIDDLE8",
						                          "UI_Shop_clothesDOWN1","UI_Shop_clothesDOWN2","UI_Shop_clothesDOWN3","UI_Shop_clothesDOWN4","UI_Shop_clothesDOWN5","UI_Shop_clothesDOWN6","UI_Shop_clothesDOWN7","UI_Shop_clothesDOWN8"};

	/// <summary>
	/// Six horse shop icons, the same count as HorseMaterialName.
	/// </summary>
	public static string[] HorsesUIName        = {"UI_Shop_horse1","UI_Shop_horse2","UI_Shop_horse3","UI_Shop_horse4","UI_Shop_horse5","UI_Shop_horse6"};


	public static string CommonGemName = "UI_Main_diamond";
	public static string CommonGoldName = "UI_Main_goldcoin";

	public static string[] StoreGem =  {"UI_Pay_darkgemstone","UI_Pay_lightgemstone"};//0 dark  1 light
	public static string[] StoreGold = {"UI_Pay_darkgold","UI_Pay_lightgold"};   //	0 dark  1 light
	/// <summary>
	/// StoreGemListName, StoreGemCost and StoreGemGet are parallel by index, as are the three gold
	/// arrays. For example, gem index 3 shows UI_Pay_gemstone4, costs "10" and grants 650.
	/// </summary>
	public static string[] StoreGemListName = {"UI_Pay_gemstone1","UI_Pay_gemstone2","UI_Pay_gemstone3","UI_Pay_gemstone4","UI_Pay_gemstone5","UI_Pay_gemstone6"};
	public static string[] StoreGoldListName = {"UI_Pay_gold1",   "UI_Pay_gold2",    "UI_Pay_gold3",    "UI_Pay_gold4",   "UI_Pay_gold5",    "UI_Pay_gold6"};
	/// <summary>
	/// Costs are kept as strings, ready for display, while the amounts granted are ints.
	/// </summary>
	public static string[] StoreGemCost  = {"2", "4", "6", "10", "20", "30"};
	public static int[]    StoreGemGet   = {50, 130, 300, 650, 1700, 3500} ;
	public static string[] StoreGoldCost = {"2", "4", "6", "10", "20", "30"};
	/// <summary>
	/// Each gold amount is exactly 100 times the gem amount at the same index: at cost "2", a pack
	/// grants 50 gems or 5000 gold, and at cost "30" it grants 3500 or 350000.
	/// </summary>
	public static int[]    StoreGoldGet =  {5000, 13000, 30000, 65000, 170000, 350000} ;

	public static string CollectableBottlePrefab = "Prefabs/DJ_shouJi";

	//item drop--------------------------------------------------------------------
	public static string DropItemPrefab = "Prefabs/DropGoods0";
	/// <summary>
	/// The 17 entries have positions fixed by the switch in GetDropItemUIName (indices 0-16). The
	/// ammo entries run Bullet_2, Bullet_3, Bullet_1, so position, not suffix, decides which drop
	/// type gets which name.
	/// </summary>
	public static string[] DropItemUIName       = {"xuePingXiao","xuePingDa","Bullet_2","Bullet_3","Bullet_1","AniSkin_1_Deer","AniSkin_4_Chee","AniSkin_5_Bear","AniSkin_2_Wolf","AniSkin_3_Fox",
													"GunP_1","GunP_2","GunP_3","GunP_4","Bottle",
													"M_Coins","M_Gem"};
	/// <summary>
	/// Repeats the four gun-part names on their own; they equal DropItemUIName[10] through [13].
	/// </summary>
	public static string[] DropGunTypeName = {"GunP_1","GunP_2","GunP_3","GunP_4"};

	//-------buy blood in playing
	public static string[] PlayingBuyBlood ={"ICON_youXiXiaoXue", "ICON_youXiDaXue"};
	public static string[] MinBulletsUI    ={"ICON_youXiZiDan_1", "ICON_youXiZiDan_2", "ICON_youXiZiDan_3"};

	public static string SpecMisFinishedUIname = "icon_etFailed";
	public static string SpecMisNotFinishedUIname = "icon_etComplete";
	public static string SpecMisNoHaveUIname = "icon_etNonu";


	//player dies------------------------------------------------------------------
	public static string[] PlayerDieDescribe1 ={"休息一下，你将会恢复一点的。",
												"单击“继续”,你将立即完全恢复。",
												"你口袋里的枪,不仅仅是装饰品,你知道我的意思吗？",
												"穿有更多防御的衣服可以更好地保护你。",
												"看看店里那些闪亮的枪,选一把好枪来报仇。",
												"当你拔出枪,杀掉一个人。",
												"不能带着杀戮一起生活。",
												"造就一个男人需要的不仅仅是宽阔的肩膀。",
												"人们临死时会更害怕。",
												"你应该学会活得好像你不存在一样。",
												"当一个人口袋里有钱时,他就开始喜欢和平了。",
												"有时候死人比活人更有用。",
												"生命没有价值的地方,死亡有时候有它的价值。",
												"被抓的人不值得尊重,哈？",
												"有两种人,一种是持枪的,另一种是挖洞的。",
												"当你必须射击时,射击。不要说话。",
												"只要付出汗水和努力工作没有什么问题不能解决。",
												"当你遇到麻烦时,重新开始听起来总是不错的。",
												"任何人都不想被杀,最好从后面出去。",
												"我们一起开始。我们会一起结束。",
												 };//terms
	/// <summary>
	/// Has twenty entries, the same count as PlayerDieDescribe1, so one index fits both arrays. The
	/// first five are string.Empty, and the rest are attribution lines wrapped in [i]...[/i]
	/// markup.
	/// </summary>
	public static string[] PlayerDieDescribe2 ={string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,"[i]--我亲爱的克莱门汀[/i]",
												"[i]--谢恩[/i]","[i]--正午[/i]","[i]--西部往事[/i]","[i]--西部往事[/i]",
												"[i]--一大笔钱[/i]","[i]--一大笔钱[/i]","[i]--为了更多的钱[/i]","[i]--为了更多的钱[/i]",
												"[i]--好的，坏的和丑的[/i]","[i]--好的，坏的和丑的[/i]","[i]--苍白骑士[/i]","[i]--苍白骑士[/i]",
												"[i]--不可饶恕[/i]","[i]--野帮伙[/i]"}; //name

	//achievement-------------------------------------------------------------------
	public static string[] AchievementIcon = {"Icon_A01","Icon_A02","Icon_A03","Icon_A04","Icon_A05","Icon_A06","Icon_A07","Icon_A08","Icon_A09","Icon_A10",
		                                      "Icon_A11","Icon_A12","Icon_A13","Icon_A14","Icon_A15","Icon_A16","Icon_A17","Icon_A18","Icon_A19","Icon_A20",
		                                      "Icon_A21","Icon_A22","Icon_A23","Icon_A24","Icon_A25","Icon_A26","Icon_A27","Icon_A28"};

	//cloth set team-------------------------------------------------------------------
	public static string[] ClothesSuitIcon = {"ClothIcon_1","ClothIcon_2","ClothIcon_3","ClothIcon_4","ClothIcon_5","ClothIcon_6","ClothIcon_7"};


	//UI character text stirng
	public static string GetDropItemUIName(DropGoodsType goodType)
	{
		// Maps each drop type to a fixed DropItemUIName index. A type without a case, including
		// any enum value added later, returns string.Empty instead of throwing.
		switch(goodType)
		{
		case DropGoodsType.BloodVial     :return DropItemUIName[0];
		case DropGoodsType.BigBloodVial  :return DropItemUIName[1];
		case DropGoodsType.PistolAmmo    :return DropItemUIName[2];
		case DropGoodsType.ShotgunAmmo   :return DropItemUIName[3];
		case DropGoodsType.RifleAmmo     :return DropItemUIName[4];
		case DropGoodsType.DeerSkin      :return DropItemUIName[5];
		case DropGoodsType.CheetahSkin   :return DropItemUIName[6];
		case DropGoodsType.BearSkin      :return DropItemUIName[7];
		case DropGoodsType.WolfSkin      :return DropItemUIName[8];
		case DropGoodsType.FoxSkin       :return DropItemUIName[9];
		case DropGoodsType.GunPart1      :return DropItemUIName[10];
		case DropGoodsType.GunPart2      :return DropItemUIName[11];
		case DropGoodsType.GunPart3      :return DropItemUIName[12];
		case DropGoodsType.GunPart4      :return DropItemUIName[13];
		case DropGoodsType.WHISKY        :return DropItemUIName[14];
		// Gold and Diamond map to M_Coins and M_Gem here, but GetDailyBounsName returns pay-store
		// icons for those two before it reaches this method.
		case DropGoodsType.Gold          :return DropItemUIName[15];
		case DropGoodsType.Diamond       :return DropItemUIName[16];
		default:return string.Empty;
		}
	}

	
    /// <summary>
    /// UICharacterName, UICharacterDescribe and UICharacterWords are private parallel arrays of
    /// eleven entries each. The three getters below use one shared index per AnimalType, so adding
    /// a character means adding to all three arrays and all three switches at the same position.
    /// </summary>
    private static string[] UICharacterName     = {"弗兰克","克里斯","夏娃","罗斯","布兰迪","史密斯","赫克托","昆廷","查克","诺里斯","威廉"};
    private static string[] UICharacterDescribe = {"镇上的谢里夫，一个勇敢正直的人。",
		                                           "镇上唯一一家酒吧的老板，一个有着不那么光荣历史的有经验的人。",
		                                           "酒吧里漂亮的年轻舞女，看上去很无辜，但没人知道她在想什么。",
		                                           "这里的新郎，看起来似乎总是很高兴。在这个残酷的世界里，也许这是一份礼物。",
		                                           "曾经是职业枪手，现在是退休的赏金猎人。",
		                                           "一个非常能干的史密斯，一开始就来到这里，那时这里几乎只是一片沙漠。",
		                                           "一个不起眼的人，自称为“突击队员”",
		                                           "周游世界经商，他聪明机智。",
		                                           "一个新来的外国牛仔。作为一个牛仔，他看起来像个新手。",
		                                           "查克的弟弟，缺乏力量，甚至连枪都不能正常开火。",
		                                           "一个局外人，试图找到这个世界的深层秘密。"};
    private static string[] UICharacterWords    = {"当你遇到麻烦或制造麻烦时，我会照顾你。",
		                                           "前面有酒，后面有扑克。",
		                                           "哦，你好，欢迎来到……这里……",
		                                           "我不知道，可能是因为我记性不好。",
		                                           "当你必须开枪，开枪，不要说话。",
		                                           "我是史密斯，我是史密斯，我是史密斯。",
		                                           "你说”说点什么“是什么意思，你是谁？滚出去！",
		                                           "有一次我看了电影，一些愚蠢的MFS在跑、骑、射击。当我退休的时候，我会整天看。",
		                                           "他是我的兄弟，我必须保护他，无论需要什么。",
		                                           "报价？什么报价？",
                                               "整个世界都是一个故事。除了最后一页，我已经读了每一页。我要弄清楚它是怎么结束的。我想知道这一切意味着什么。"};

    public static string GetUICharacterName(AnimalType type)
    {
        // Sheriff maps to index 0 and so on through Cowboy3 at 10; any other AnimalType returns
        // string.Empty.
        switch(type)
        {
		case AnimalType.Sheriff  :return UICharacterName[0];
		case AnimalType.Shopowner:return UICharacterName[1];
		case AnimalType.Pro02    :return UICharacterName[2];
		case AnimalType.Groom    :return UICharacterName[3];
		case AnimalType.Cowboy7  :return UICharacterName[4];
		case AnimalType.Blacksmith:return UICharacterName[5];
		case AnimalType.Liar     :return UICharacterName[6];
		case AnimalType.Villager01:return UICharacterName[7];
		case AnimalType.Cowboy5  :return UICharacterName[8];
		case AnimalType.Cowboy2  :return UICharacterName[9];
		case AnimalType.Cowboy3  :return UICharacterName[10];
        default:return string.Empty;
        }
    }

    public static string GetUICharacterDescribe(AnimalType type)
    {
        // Uses the same AnimalType-to-index mapping as GetUICharacterName; the three switches must
        // stay in step.
        switch(type)
        {
		case AnimalType.Sheriff  :return UICharacterDescribe[0];
		case AnimalType.Shopowner:return UICharacterDescribe[1];
		case AnimalType.Pro02    :return UICharacterDescribe[2];
		case AnimalType.Groom    :return UICharacterDescribe[3];
		case AnimalType.Cowboy7  :return UICharacterDescribe[4];
		case AnimalType.Blacksmith:return UICharacterDescribe[5];
		case AnimalType.Liar     :return UICharacterDescribe[6];
		case AnimalType.Villager01:return UICharacterDescribe[7];
		case AnimalType.Cowboy5  :return UICharacterDescribe[8];
		case AnimalType.Cowboy2  :return UICharacterDescribe[9];
		case AnimalType.Cowboy3  :return UICharacterDescribe[10];
        default:return string.Empty;
        }
    }

    public static string GetUICharacterWords(AnimalType type)
    {
        switch(type)
        {
		case AnimalType.Sheriff  :return UICharacterWords[0];
		case AnimalType.Shopowner:return UICharacterWords[1];
		case AnimalType.Pro02    :return UICharacterWords[2];
		case AnimalType.Groom    :return UICharacterWords[3];
		case AnimalType.Cowboy7  :return UICharacterWords[4];
		case AnimalType.Blacksmith:return UICharacterWords[5];
		case AnimalType.Liar     :return UICharacterWords[6];
		case AnimalType.Villager01:return UICharacterWords[7];
		case AnimalType.Cowboy5  :return UICharacterWords[8];
		case AnimalType.Cowboy2  :return UICharacterWords[9];
		case AnimalType.Cowboy3  :return UICharacterWords[10];
        default:return string.Empty;
        }
    }


	/// <summary>
	/// Picks the icon name for a daily bonus entry. For Goods, the ID is resolved through
	/// GoodsLoader to a drop type. Gold and diamond then use the second pay-store pack icons,
	/// StoreGoldListName[1] and StoreGemListName[1], while other goods use GetDropItemUIName. Guns
	/// get one fixed icon whatever the ID. Knives index UIShopWeaponName from 22, so ID 0 gives
	/// knige_01 and ID 7 gives knige_08, and an ID outside 0-7 throws IndexOutOfRangeException. Any
	/// other drop type returns string.Empty.
	/// </summary>
	public static string GetDailyBounsName(BoxDropType dropType,int ID)
	{
		switch(dropType)
		{
		case BoxDropType.Goods:
		{
			// Reads dropGoodsType straight off the returned data, so this throws a
			// NullReferenceException if GetGoodsOriData returns null for the ID.
			DropGoodsType goodType = GoodsLoader.GetGoodsOriData(ID).dropGoodsType;
			if(goodType==DropGoodsType.Gold)return "UI_Pay_gold2";
			else if(goodType==DropGoodsType.Diamond)return "UI_Pay_gemstone2";
			return GetDropItemUIName(goodType);
		}
		case BoxDropType.Guns  :return "Icon_Day7";
		case BoxDropType.Knifes:return UIShopWeaponName[22+ID];
		}
		return string.Empty;
	}

	/// <summary>
	/// Builds the quantity or label text for a daily bonus entry. Goods show num with an "x"
	/// prefix, except gold and diamond, which show the bare number: three blood vials give "x3" and
	/// 500 gold gives "500". Guns and knives ignore num and return the name from their loader's
	/// data for the ID. Other drop types return string.Empty.
	/// </summary>
	public static string GetDailyBounsNum(BoxDropType dropType,int ID,int num)
	{
		switch(dropType)
		{
		case BoxDropType.Goods:
		{
			DropGoodsType goodType = GoodsLoader.GetGoodsOriData(ID).dropGoodsType;
			// Like GetDailyBounsName, this needs GetGoodsOriData to return data for the ID before
			// dropGoodsType can be read.
			if(goodType==DropGoodsType.Gold||goodType==DropGoodsType.Diamond)return num.ToString();
			return "x"+num.ToString();
		}
		case BoxDropType.Guns  :return GunLoader.GetGunOriData(ID).name;
		case BoxDropType.Knifes:return KnifeLoader.GetKnifeOriData(ID).name;
		}
		return string.Empty;
	}


	
	/// <summary>
	/// These are fixed Chinese message texts for network, store-support and inventory cases, held
	/// as single strings rather than indexed arrays.
	/// </summary>
	public static string NeedNetwork = "无网络连接！";
	public static string NotSupport = "抱歉，你的设备不支持商城。";

	public static string PackageIsFull = "抱歉，你的背包已满。";
	public static string LTOtrade = "特别优惠：您拥有的物品可以转换为黄金或钻石。";

}
