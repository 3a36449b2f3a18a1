// Stand-in for the Unity engine: what the game's prefabs and scenes hold where the game's classes alone don't say it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class PrefabTable
	{
		// One fact a line:
		//   { "scene NAME", "Type", ... }           scene NAME holds a root object per Type, named as it and carrying it
		//   { "PATH", "Type", ... }                 prefab Resources/PATH: its root object carries those components
		//   { "Class.field", "Type", ... }          the child built for that GameObject/Component field carries those components
		//   { "Class.field", "N", "Type", ... }     that array/List field gets N children (named field0..), each carrying those components
		//   { "Class.field", "asset"[, "Type", ...] } that field refers to a prefab asset outside the scene (an item template)
		//   { "+Type", "CHILD", "Type", ... }        every built object carrying Type gets a child CHILD carrying those components
		//   { "Class.field", "in", "FIELD"[, "Type", ...] } the child built for that field sits under the object of FIELD
		//   { "Class.field", "self" }               that field refers to the object itself (or its component of the field's type)
		//   { "Class.field", "with", "FIELD" }       that field refers to the object of FIELD (built before it), or its component of the field's type
		//   { "*.field", "Type", ... }              as "Class.field", for that field in any class without its own line
		//   "member=value" among the Types          sets a value the prefab held (see Prefabs.Values)
		public static readonly List<string[]> Lines = new List<string[]>
		{
			new[] { "scene Empty", "GameSceneCtrl", "BillingManager", "AndroidUnityInteract" },
			new[] { "Prefabs/UICtrl", "UI_Manage" },
			new[] { "+UIButton", "Label", "UILabel" },
			new[] { "*.uiAnimationCtrl", "UI_AnimationCtrl" },
			new[] { "UI_Credits.uiMoveCtrl", "UI_AnimationCtrl", "TweenPosition", "from=0,-360,0", "to=0,360,0", "duration=6" },
			new[] { "+UI_Credits", "L_MissionDescribe", "UILabel" },
			new[] { "UIPrefab/UI_MainMenu", "UI_MainMenu", "UIPanel" },
			new[] { "UIPrefab/UI_Map", "UI_Map", "UIPanel" },
			new[] { "UIPrefab/UI_Shop", "UI_Shop", "UIPanel" },
			new[] { "UIPrefab/UI_Downloading", "UI_Downloading", "UIPanel", "GameSceneDownload" },
			new[] { "UI_Common.uiBackMoneyBlood", "UI_Common_BackMoneyBlood", "UIPanel" },
			new[] { "UI_Map_BackPackCtrl.uiMapList", "5", "UI_Map_BackPackItem" },
			new[] { "UI_PlayingUI_BloodFactory.BloodPrefab", "asset" },
			new[] { "UI_PlayingUI_SubBloodFactory.BloodPrefab", "asset" },
			new[] { "UI_PlayingUI_SubBlood.tweenAlpha", "onFinished=Finished" },
			new[] { "UI_PlayingUI_DropList.DropItemPrefab", "asset" },
			new[] { "UI_MiniMap_IconCtrl.localRadius", "localPosition=80,0,0" },
			new[] { "UI_MiniMap_IconCtrl.MissionMainPosHintsPrefab", "asset", "UI_MiniMap_Icon", "hintsType=MissionMainPos" },
			new[] { "UI_MiniMap_IconCtrl.MissionBranchPosHintsPrefab", "asset", "UI_MiniMap_Icon", "hintsType=MissionBranchPos" },
			new[] { "UI_MiniMap_IconCtrl.EnemyPosHintsPrefab", "asset", "UI_MiniMap_Icon", "hintsType=EnemyPos" },
			new[] { "UI_MiniMap_IconCtrl.DropItemPosHintsPrefab", "asset", "UI_MiniMap_Icon", "hintsType=DropItem" },
			new[] { "UI_MiniMap_IconCtrl.ArrivePosHintsPrefab", "asset", "UI_MiniMap_Icon", "hintsType=ArrivePos" },
			new[] { "UI_MiniMap_IconCtrl.ShootPracticeHintsPrefab", "asset", "UI_MiniMap_Icon", "hintsType=ShootPractice" },
			new[] { "UI_MiniMap_IconCtrl.DartHintsPrefab", "asset", "UI_MiniMap_Icon", "hintsType=Dart" },
			new[] { "UI_MiniMap_IconCtrl.QuickDrawHintsPrefab", "asset", "UI_MiniMap_Icon", "hintsType=QuickDraw" },
			new[] { "UI_MiniMap_IconCtrl.TwentyOneHintsPrefab", "asset", "UI_MiniMap_Icon", "hintsType=TwentyOne" },
			new[] { "UI_MiniMap_IconCtrl.RideHorseHintsPrefab", "asset", "UI_MiniMap_Icon", "hintsType=RideHorse" },
			new[] { "UI_Map_IconCtrl.MissionMainPosHintsPrefab", "asset", "UI_Map_Icon", "hintsType=MissionMainPos" },
			new[] { "UI_Map_IconCtrl.MissionBranchPosHintsPrefab", "asset", "UI_Map_Icon", "hintsType=MissionBranchPos" },
			new[] { "UI_Map_IconCtrl.EnemyPosHintsPrefab", "asset", "UI_Map_Icon", "hintsType=EnemyPos" },
			new[] { "UI_Map_IconCtrl.ArrivePosHintsPrefab", "asset", "UI_Map_Icon", "hintsType=ArrivePos" },
			new[] { "UI_Map_IconCtrl.ShootPracticeHintsPrefab", "asset", "UI_Map_Icon", "hintsType=ShootPractice" },
			new[] { "UI_Map_IconCtrl.DartHintsPrefab", "asset", "UI_Map_Icon", "hintsType=Dart" },
			new[] { "UI_Map_IconCtrl.QuickDrawHintsPrefab", "asset", "UI_Map_Icon", "hintsType=QuickDraw" },
			new[] { "UI_Map_IconCtrl.TwentyOneHintsPrefab", "asset", "UI_Map_Icon", "hintsType=TwentyOne" },
			new[] { "UI_Map_IconCtrl.RideHorseHintsPrefab", "asset", "UI_Map_Icon", "hintsType=RideHorse" },
			new[] { "Prefabs/DJ_shouJi", "ColliderCollectable", "BoxCollider" },
			new[] { "Characters/Cowboy", "CharacterModel", "Animation" },
			new[] { "Characters/Horse", "CharacterModel", "Animation" },
			new[] { "Characters/Sheriff", "CharacterModel", "Animation" },
			new[] { "Characters/Lady", "CharacterModel", "Animation" },
			new[] { "Characters/NPC", "CharacterModel", "Animation" },
			new[] { "Characters/NormalPeople", "CharacterModel", "Animation" },
			new[] { "Characters/Police", "CharacterModel", "Animation" },
			new[] { "Characters/AttackerHand", "CharacterModel", "Animation" },
			new[] { "Characters/Deer", "CharacterModel", "Animation" },
			new[] { "Characters/Wolf", "CharacterModel", "Animation" },
			new[] { "Characters/Fox", "CharacterModel", "Animation" },
			new[] { "Characters/Bear", "CharacterModel", "Animation" },
			new[] { "Characters/Cheetah", "CharacterModel", "Animation" },
			new[] { "Characters/Ogre", "CharacterModel", "Animation" },
			new[] { "Characters/OgreBoss", "CharacterModel", "Animation" },
			new[] { "Characters/Zombies", "CharacterModel", "Animation" },
			new[] { "InitialCharacters/TutorialEnemy", "CharacterModel", "Animation" },
			new[] { "Weapons/gun01", "MeshRenderer" },
			new[] { "Weapons/gun02", "MeshRenderer" },
			new[] { "Weapons/gun03", "MeshRenderer" },
			new[] { "Weapons/gun04", "MeshRenderer" },
			new[] { "Weapons/gun05", "MeshRenderer" },
			new[] { "Weapons/gun06", "MeshRenderer" },
			new[] { "Weapons/gun07", "MeshRenderer" },
			new[] { "Weapons/gun08", "MeshRenderer" },
			new[] { "Weapons/gun09", "MeshRenderer" },
			new[] { "Weapons/gun10", "MeshRenderer" },
			new[] { "Weapons/gun11", "MeshRenderer" },
			new[] { "Weapons/gun12", "MeshRenderer" },
			new[] { "Weapons/gun13", "MeshRenderer" },
			new[] { "Weapons/gun14", "MeshRenderer" },
			new[] { "Weapons/gun15", "MeshRenderer" },
			new[] { "Weapons/gun16", "MeshRenderer" },
			new[] { "Weapons/knife_01", "MeshRenderer" },
			new[] { "Weapons/knife_02", "MeshRenderer" },
			new[] { "Weapons/knife_03", "MeshRenderer" },
			new[] { "Weapons/knife_04", "MeshRenderer" },
			new[] { "Weapons/knife_05", "MeshRenderer" },
			new[] { "Weapons/knife_06", "MeshRenderer" },
			new[] { "Weapons/knife_07", "MeshRenderer" },
			new[] { "Weapons/knife_08", "MeshRenderer" },
			new[] { "UI_PlayingUI_WeaponList.weaponList", "5", "UI_PlayingUI_WeaponItem" },
			new[] { "UI_PlayingUI_WeaponCtrl.uiWeaponList", "UI_PlayingUI_WeaponList", "UIPanel", "UIScrollView", "UIWrapContentMy", "UICenterOnChild" },
			new[] { "UI_PlayingUI_BulletCtrl.buttonBulletsBuy", "in", "objectBuyBullets" },
			new[] { "UI_PlayingUI_BulletCtrl.labelBuyCost", "in", "objectBuyBullets" },
			new[] { "UI_PlayingUI_BulletCtrl.spriteMoneyType", "in", "objectBuyBullets" },
			new[] { "UI_PlayingUI_BulletCtrl.spriteBuyBullet", "in", "objectBuyBullets" },
			new[] { "UI_PlayingUI_BulletCtrl.buyBulletWords", "in", "objectBuyBullets", "UILabel", "text=Quick buy ammo here." },
			new[] { "UI_Map_PackSell.labelGetMoneyNum", "in", "MoneyGetObject" },
			new[] { "UI_Map_PackSell.spriteGetMoneyType", "in", "MoneyGetObject" },
			new[] { "UI_Map_BackPackItem.objectButtonUse", "UIButton" },
			new[] { "UI_PlayingUI_BloodAdd.buttonBuyBlood", "in", "objectBuyBullets" },
			new[] { "UI_PlayingUI_BloodAdd.labelBuyCost", "in", "objectBuyBullets" },
			new[] { "UI_PlayingUI_BloodAdd.spriteMoneyType", "in", "objectBuyBullets" },
			new[] { "UI_PlayingUI_BloodAdd.spriteBlood", "in", "objectBuyBullets" },
			new[] { "UI_PlayingUI_WeaponList.uiWrapConent", "self" },
			new[] { "UI_PlayingUI_WeaponList.uiCenterOnChild", "self" },
			new[] { "UI_PlayingUI_WeaponList.uiScrollView", "self" },
			new[] { "UI_PlayingUI_WeaponList.uiScrollPanel", "self" },
			new[] { "UIPrefab/UI_PlayingUI", "UI_PlayingUI", "UIPanel" },
			new[] { "*.rewardNormalItem", "3", "UI_MissionRewardItem" },
			new[] { "*.rewardExtraItem", "2", "UI_MissionRewardItem" },
			new[] { "UI_MissionSuccess.stars", "3" },
			new[] { "UI_ReplayMission.ItemPrefab", "asset", "UI_ReplayMission_Item" },
			new[] { "UI_ReplayMission_Item.objectTrack", "in", "objectNew" },
			new[] { "UI_ReplayMission_Item.objectTracking", "in", "objectNew" },
			new[] { "UI_ReplayMission_Item.objectTrackingNoButton", "in", "objectNew" },
			new[] { "UI_ReplayMission_Item.buttonTrack", "in", "objectTrack" },
			new[] { "UI_ReplayMission_Item.buttonTrackCancel", "in", "objectTracking" },
			new[] { "UI_ReplayMission_Item.labelProgress", "in", "objectProgress" },
			new[] { "UI_ReplayMission_Item.spriteProgress", "in", "objectProgress" },
			new[] { "UI_ReplayMission_Item.spriteRewardItem1", "in", "objectRewardItem1" },
			new[] { "UI_ReplayMission_Item.labelRewardItem1", "in", "objectRewardItem1" },
			new[] { "UI_ReplayMission_Item.spriteRewardItem2", "in", "objectRewardItem2" },
			new[] { "UI_ReplayMission_Item.labelRewardItem2", "in", "objectRewardItem2" },
			new[] { "UI_ReplayMission_Item.spriteRewardItem3", "in", "objectRewardItem3" },
			new[] { "UI_ReplayMission_Item.labelRewardItem3", "in", "objectRewardItem3" },
			new[] { "UI_ReplayMission_Item.lClaimed", "text=CLAIMED" },
			new[] { "UI_ReplayMission_Item.lMissionNameNew", "text=(NEW)" },
			new[] { "+CharacterModel", "AnimalDedicatedSound", "AudioSource" },
			new[] { "UI_Shop_EquipmentList.ShopItemPrefab", "asset", "UI_Shop_EquipmentItem", "UIWidget" },
			new[] { "UI_Shop_EquipmentItem.spriteGem", "in", "objectMoney" },
			new[] { "UI_Shop_EquipmentItem.spriteGold", "in", "objectMoney" },
			new[] { "UI_Shop_EquipmentItem.labelMoney", "in", "objectMoney" },
			new[] { "UI_Shop_EquipmentItem.labelFree", "in", "objectMoney", "UILabel", "text=FREE" },
			new[] { "UI_Shop_EquipmentItem.labelDefence", "in", "objectDefence" },
			new[] { "UI_Shop_EquipmentItem.lBulletNum", "in", "objectBulletNum" },
			new[] { "UI_Shop_EquipmentList.WeaponKnife", "in", "WeaponModelBack" },
			new[] { "UI_Shop_EquipmentList.WeaponGunShort", "in", "WeaponModelBack" },
			new[] { "UI_Shop_EquipmentList.WeaponGunLong", "in", "WeaponModelBack" },
			new[] { "UI_Shop_ClothesInfo.sProperty", "in", "objectProperty" },
			new[] { "UI_Shop_ClothesInfo.lProperty", "in", "objectProperty" },
			new[] { "UI_Shop_ClothesInfo.lPropertyNoSpeical", "text=No special ability." },
			new[] { "UI_Shop_Upgrade.spriteNeedPart", "in", "CostPart" },
			new[] { "UI_Shop_Upgrade.lNeedPartName", "in", "CostPart" },
			new[] { "UI_Shop_Upgrade.labelNeedNum", "in", "CostPart" },
			new[] { "UI_Shop_Upgrade.labelHaveNum", "in", "CostPart" },
			new[] { "*.sUnityAds", "in", "btUnityAds" },
			new[] { "UI_MainMenu.buttonExit", "with", "buttonMoreGame" },
			new[] { "UI_MissionSuccess.buttonOK", "in", "objectOkReplay" },
			new[] { "UI_MissionSuccess.buttonReplay", "in", "objectOkReplay" },
			new[] { "UI_MissionSuccess.buttonOK2", "in", "objectOk" },
			new[] { "UI_MissionFailed.buttonRetry", "in", "objectRetry" },
			new[] { "UI_MissionFailed.buttonRetry2", "in", "objectRetryContinue" },
			new[] { "UI_MissionFailed.buttonContinue", "in", "objectRetryContinue" },
			new[] { "UI_MissionFailed.objectCost", "in", "objectRetryContinue" },
			new[] { "UI_MissionFailed.objectFreeContinue", "in", "objectRetryContinue" },
			new[] { "UI_MissionFailed.lFreeTimes", "in", "objectFreeContinue" },
			new[] { "UI_DiedRecover.lFreeTime", "in", "objectFree" },
			new[] { "UI_MissionAccept.lMissionAccepted", "text=ACCEPTED" },
			new[] { "UI_MissionAccept.labelExtra1", "in", "ExtraDescibe1" },
			new[] { "UI_MissionAccept.labelExtra2", "in", "ExtraDescibe2" },
			new[] { "UI_QuickDraw.uiReady", "text=READY" },
			new[] { "UI_QuickDraw.uiFire", "text=DRAW" },
			new[] { "UI_QuickDraw.uiShootMiss", "text=SHOOT MISS" },
			new[] { "UI_QuickDrawShooting.SpriteCanShoot", "in", "canShootFollow" },
			new[] { "UI_ShootPractice.uiHeadshot", "text=HEADSHOT" },
			new[] { "UI_TwentyOne.uiBlackjack", "text=BLACK JACK" },
			new[] { "UI_TwentyOne.uiBust", "text=BUST" },
			new[] { "+UI_TwentyOneHelp", "Rules", "UILabel", "text=- Get higher points without exceeding 21 to win\r\n- Hit: take another card\r\n- Stand: end your turn\r\n- Double: double wager, take a single card and end your turn\r" },
			new[] { "UI_Store.storeItems", "6", "UI_Store_Item" },
			new[] { "UI_Shop_BoxInfo_Get.buttonOk", "in", "objectRewardNow" },
			new[] { "UI_Shop_BoxInfo_Get.buttonDrop", "in", "objectRewardLater" },
			new[] { "UI_Shop_BoxInfo_Get.buttonLater", "in", "objectRewardLater" },
			new[] { "UI_SpecialOffer.specialOfferItemPrefab", "asset", "UI_SpecialOffer_Item", "UIWidget" },
			new[] { "UI_SpecialOffer.uiCenterOnChild", "in", "uiScrollView", "UICenterOnChild", "UIGrid" },
			new[] { "UI_SpecialOffer.uiGrid", "with", "uiCenterOnChild" },
			new[] { "UI_SpecialOffer.uiScrollView", "UIScrollView", "baseClipRegion=0,0,200,200" },
			new[] { "Prefabs/GameCommonCtrl", "GameCtrl", "MissionCtrl" },
			new[] { "GameCtrl.myHorse", "Player" },
			new[] { "UI_PlayingUI.buttonFollow", "in", "uiFollow" },
			new[] { "UI_PlayingUI.buttonHorseSprint", "in", "objectHorseSprint", "UIButton" },
			new[] { "UI_PlayingUI.buttonShoot", "in", "ObjectShootAndReload", "UIButton" },
			new[] { "UI_PlayingUI.buttonBulletsReload", "in", "ObjectShootAndReload", "UIButton" },
			new[] { "UI_PlayingUI.uiMissionDescribe", "UI_PlayingUI_MissionDescribe", "UI_AnimationCtrl" }, // the panel slides itself
			new[] { "UI_PlayingUI_MissionDescribe.uiAnimationCtrl", "self" },
			new[] { "MiniGameCtrl.shootTargets", "5" },
			new[] { "MiniGameCtrl.shootPractice", "localPosition=17.12,0,5.56" }, // the village's shooting range, at its ScenePos NONE (main mission 1 goes there)
			new[] { "scene NoviceVillage", "GameSceneCtrl", "ScenePosCtrl", "SceneInOutPosCtrl", "ModelInitPos", "EnemyPosCtrl", "MiniMapPosCtrl", "MiniMapCtrl", "MiniGameCtrl", "QuickDrawPosCtrl" },
			new[] { "scene Bar", "GameSceneCtrl", "ScenePosCtrl", "SceneInOutPosCtrl", "ModelInitPos", "EnemyPosCtrl", "MiniMapPosCtrl", "MiniMapCtrl", "MiniGameCtrl", "DartPosCtrl" },
			new[] { "scene Canyon", "GameSceneCtrl", "ScenePosCtrl", "SceneInOutPosCtrl", "ModelInitPos", "EnemyPosCtrl", "MiniMapPosCtrl", "MiniMapCtrl", "MiniGameCtrl" },
			new[] { "scene Cell", "GameSceneCtrl", "ScenePosCtrl", "SceneInOutPosCtrl", "ModelInitPos", "EnemyPosCtrl", "MiniMapPosCtrl", "MiniMapCtrl", "MiniGameCtrl" },
			new[] { "scene Cemetery", "GameSceneCtrl", "ScenePosCtrl", "SceneInOutPosCtrl", "ModelInitPos", "EnemyPosCtrl", "MiniMapPosCtrl", "MiniMapCtrl", "MiniGameCtrl" },
			new[] { "scene Forest", "GameSceneCtrl", "ScenePosCtrl", "SceneInOutPosCtrl", "ModelInitPos", "EnemyPosCtrl", "MiniMapPosCtrl", "MiniMapCtrl", "MiniGameCtrl" },
			new[] { "scene Mine", "GameSceneCtrl", "ScenePosCtrl", "SceneInOutPosCtrl", "ModelInitPos", "EnemyPosCtrl", "MiniMapPosCtrl", "MiniMapCtrl", "MiniGameCtrl" },
			new[] { "scene ForMinYUI", "GameSceneCtrl", "ScenePosCtrl", "SceneInOutPosCtrl", "ModelInitPos", "EnemyPosCtrl", "MiniMapPosCtrl", "MiniMapCtrl", "MiniGameCtrl" },
		};

		internal static IEnumerable<string[]> SceneRoots(string scene) { return Lines.Where(l => l[0] == "scene " + scene); }
		internal static List<string> SceneNames() { return Lines.Where(l => l[0].StartsWith("scene ")).Select(l => l[0].Substring(6)).Distinct().ToList(); }
		internal static int SceneIndex(string scene) { return Math.Max(0, SceneNames().IndexOf(scene)); }
		internal static string[] Prefab(string path) { return Lines.FirstOrDefault(l => string.Equals(l[0], path, StringComparison.OrdinalIgnoreCase)); }
		internal static string[] Field(Type type, string field)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				string key = (t.IsGenericType ? t.Name.Substring(0, t.Name.IndexOf('`')) : t.Name) + "." + field;
				string[] line = Lines.FirstOrDefault(l => l[0] == key);
				if (line != null) return line;
			}
			return Lines.FirstOrDefault(l => l[0] == "*." + field);
		}
		// Builds the scene's root objects into the running scene (their Awake/OnEnable follow).
		internal static void BuildScene(string scene)
		{
			foreach (string root in SceneRoots(scene).SelectMany(l => l.Skip(1)))
			{
				GameObject t = Prefabs.Template("scene " + scene + "/" + root, root, new[] { root });
				var g = (GameObject)Object.Instantiate(t);
				g.name = root;
			}
		}
	}
}
