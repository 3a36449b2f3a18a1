/*
 * Central UI manager that lives as a single instance across scene loads and routes show/hide
 * requests to one creator component per window. Callers fetch it with GetInstance and call
 * HandleMessage with a message and an optional parameter. The switch passes that parameter
 * unchanged to the matching creator's Show or Hide; the store and special-offer cases run extra
 * checks first. At Awake the creators may be flagged for destruction and, unless UI loads
 * dynamically, are all initialised up front. A list of Escape callbacks, used as a stack, gives
 * the Escape key to whichever window registered last.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Manage : MonoBehaviour
{
	public Camera uiCamera;
	public UI_Common uiCommon;
	public UI_PlayingUI_BloodFactory uiPlayingUIBloods;
	public UI_PlayingUI_SubBloodFactory uiPlayingUISubBloods;
	public UI_PlayingUI_DropList ui_PlayingUIDropList;
	// creator
	public UI_Character_Creator uiCharacterCreator;
	public UI_PlayingUI_Creator uiPlayingUICreator;
	public UI_Shop_Creator uiShopCreator;
	public UI_Store_Creator uiStoreCreator;
	public UI_VipWindow_Creator uiVipWindowCreator;
	public UI_MainMenu_Creator uiMainMenuCreator;
	public UI_Setting_Creator uiSettingCreator;
	public UI_Rate_Creator uiRateCreator;
	public UI_Credits_Creator uiCreditsCreator;
	public UI_Downloading_Creator uiDownloadingCreator;
	public UI_FreeReward_Creator uiFreeRewardCreator;
	public UI_Exit_Creator uiExitCreator;
	public UI_Achievement_Creator uiAchievementCreator;
	public UI_Pause_Creator uiPauseCreator;
	public UI_ReplayMission_Creator uiReplayMissionCreator;
	public UI_MissionRelate_Creator uiMissionRelateCreator;
	public UI_ShootPractice_Creator uiShootPracticeCreator;
	public UI_QuickDraw_Creator uiQuickDrawCreator;
	public UI_HorseRide_Creator uiHorseRideCreator;
	public UI_Dart_Creator uiDartCreator;
	public UI_TwentyOne_Creator uiTwentyOneCreator;
	public UI_Map_Creator uiMapCreator;
	public UI_SpecialOffer_Creator uiSpecialOfferCreator;
	public UI_SevenDaily_Creator uiSevenDailyCreator;
	public UI_DiedRecover_Creator uiDiedRecoverCreator;
	public UI_Warnning_Creator uiWarnningCreator;


	/// <summary>
	/// Set by the first instance to Awake. Later copies destroy their own GameObject and leave this
	/// pointing at the first one.
	/// </summary>
	private static UI_Manage instance;
	/// <summary>
	/// Used as a stack: Push appends, Pop removes only the last entry, and Update invokes only the
	/// last entry.
	/// </summary>
	public List<InputEscapeLisener> inputEscapeLiseners = new List<InputEscapeLisener>();

	void Awake()
	{
		if (instance == null) {
			// Keeps the first manager's GameObject, and everything under it, alive across scene
			// loads.
			DontDestroyOnLoad (this);
			instance = this;
		} else {
			Destroy (gameObject);
		}
		InitAllUI ();
	}
	
	/// <summary>
	/// Two separate GameSystemSetting switches. The first marks each listed creator's inner creator
	/// with willDestroy. The second decides whether creators are initialised here at all. The flags
	/// are written before any Init call runs. When dynamic loading is on, this method initialises
	/// no creator.
	/// </summary>
	void InitAllUI()
	{
		if (GameSystemSetting.ShouldDestroyUIWhenLoad()) {
			uiCharacterCreator.creator.willDestroy = true;
			uiPlayingUICreator.creator.willDestroy = true;
			uiShopCreator.creator.willDestroy = true;
			uiStoreCreator.creator.willDestroy = true;
			uiVipWindowCreator.creator.willDestroy = true;
			uiMainMenuCreator.creator.willDestroy = true;
			uiSettingCreator.creator.willDestroy = true;
			uiRateCreator.creator.willDestroy = true;
			uiCreditsCreator.creator.willDestroy = true;
			uiDownloadingCreator.creator.willDestroy = true;
			uiFreeRewardCreator.creator.willDestroy = true;
			uiExitCreator.creator.willDestroy = true;
			uiAchievementCreator.creator.willDestroy = true;
			uiPauseCreator.creator.willDestroy = true;
			uiReplayMissionCreator.creator.willDestroy = true;
			uiMissionRelateCreator.creator.willDestroy = true;
			uiMapCreator.creator.willDestroy = true;
			uiSpecialOfferCreator.creator.willDestroy = true;
			uiSevenDailyCreator.creator.willDestroy = true;
			uiDiedRecoverCreator.creator.willDestroy = true;
			uiWarnningCreator.creator.willDestroy = true;
		}
		if (!GameSystemSetting.ShouldDynamicLoadUI()) {		// dynamic or init
			uiCharacterCreator.Init();
			uiPlayingUICreator.Init();
			uiShopCreator.Init();
			uiStoreCreator.Init();
			uiVipWindowCreator.Init();
			uiMainMenuCreator.Init();
			uiSettingCreator.Init();
			uiRateCreator.Init();
			uiCreditsCreator.Init();
			uiDownloadingCreator.Init();
			uiFreeRewardCreator.Init();
			uiExitCreator.Init();
			uiAchievementCreator.Init();
			uiPauseCreator.Init ();
			uiReplayMissionCreator.Init ();
			uiMissionRelateCreator.Init ();
			uiShootPracticeCreator.Init ();
			uiQuickDrawCreator.Init();
			uiHorseRideCreator.Init();
			uiDartCreator.Init();
			uiTwentyOneCreator.Init();
			uiMapCreator.Init();
			uiSpecialOfferCreator.Init();
			uiSevenDailyCreator.Init();
			uiDiedRecoverCreator.Init();
			uiWarnningCreator.Init();
		}
	}
	
	/// <summary>
	/// Logs an error when no Awake has set the instance yet, but still returns null, so a chained
	/// call such as .HandleMessage would then throw.
	/// </summary>
	public static UI_Manage GetInstance()
	{
		if (instance == null) {
			Debug.LogError ("UI_Manage.instance==null");
		}
		return instance;
	}

	/// <summary>
	/// Logs the message, then forwards param unchanged to the matching creator, which decides how
	/// to read it. UMM_Store_Show goes through ShowStore instead. Messages with no case are
	/// ignored.
	/// </summary>
	public void HandleMessage (UI_Manage_Message message,object param = null)
	{
		Debug.Log ("ui msgL:" + message);
		switch (message) {
		case UI_Manage_Message.UMM_Character_Show:
			uiCharacterCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_Character_Hide:
			uiCharacterCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_PlayingUI_Show:
			uiPlayingUICreator.Show(param);
			break;
		case UI_Manage_Message.UMM_PlayingUI_Hide:
			uiPlayingUICreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_Shop_Show:
			uiShopCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_Shop_Hide:
			uiShopCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_Store_Show:
			Debug.Log("UIShop "+param);
			ShowStore(param);
			break;
		case UI_Manage_Message.UMM_Store_Hide:
			uiStoreCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_VipWindow_Show:
			uiVipWindowCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_VipWindow_Hide:
			uiVipWindowCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_MainMenu_Show:
			uiMainMenuCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_MainMenu_Hide:
			uiMainMenuCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_Setting_Show:
			uiSettingCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_Setting_Hide:
			uiSettingCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_Rate_Show:
			uiRateCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_Rate_Hide:
			uiRateCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_Credits_Show:
			uiCreditsCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_Credits_Hide:
			uiCreditsCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_FreeReward_Show:
			uiFreeRewardCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_FreeReward_Hide:
			uiFreeRewardCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_Downloading_Show:
			uiDownloadingCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_Downloading_Hide:
			uiDownloadingCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_Exit_Show:
			uiExitCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_Exit_Hide:
			uiExitCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_Achievement_Show:
			uiAchievementCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_Achievement_Hide:
			uiAchievementCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_Pause_Show:
			uiPauseCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_Pause_Hide:
			uiPauseCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_ReplayMission_Show:
			uiReplayMissionCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_ReplayMission_Hide:
			uiReplayMissionCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_MissionRelate_Show:
			uiMissionRelateCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_MissionRelate_Hide:
			uiMissionRelateCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_ShootPractice_Show:
			uiShootPracticeCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_ShootPractice_Hide:
			uiShootPracticeCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_QuickDraw_Show:
			uiQuickDrawCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_QuickDraw_Hide:
			uiQuickDrawCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_HorseRide_Show:
			uiHorseRideCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_HorseRide_Hide:
			uiHorseRideCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_Dart_Show:
			uiDartCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_Dart_Hide:
			uiDartCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_TwentyOne_Show:
			uiTwentyOneCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_TwentyOne_Hide:
			uiTwentyOneCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_Map_Show:
			uiMapCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_Map_Hide:
			uiMapCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_SpecialOffer_Show:
			// When the flag is off, the show request is silently dropped and no other window
			// opens.
			if(AssetsManager.showSpecialOffer)
			{
				uiSpecialOfferCreator.Show(param);
			}
			break;
		case UI_Manage_Message.UMM_SpecialOffer_Hide:
			uiSpecialOfferCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_SevenDaily_Show:
			uiSevenDailyCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_SevenDaily_Hide:
			uiSevenDailyCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_Warnning_Show:
			uiWarnningCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_Warnning_Hide:
			uiWarnningCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_DiedRecover_Show:
			uiDiedRecoverCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_DiedRecover_Hide:
			uiDiedRecoverCreator.Hide(param);
			break;
		default:
			break;
		}
	}
	public delegate void InputEscapeLisener();
	/// <summary>
	/// Appends without checking for duplicates, so a delegate pushed twice needs two pops.
	/// </summary>
	public void PushInputEscapeLisener(InputEscapeLisener lisener)
	{
		this.inputEscapeLiseners.Add(lisener);
	}
	/// <summary>
	/// Removes the top entry only when it equals lisener by delegate equality (same target and
	/// method). If another listener is on top, or the list is empty, nothing changes, so windows
	/// must pop in the reverse order of pushing.
	/// </summary>
	public void PopInputEscapeLisener(InputEscapeLisener lisener)
	{
		if (inputEscapeLiseners.Count >= 1) {
			if(inputEscapeLiseners[inputEscapeLiseners.Count-1]==lisener)
			this.inputEscapeLiseners.RemoveAt (inputEscapeLiseners.Count-1);
		}
	}
	void Update()
	{
		// Only the top listener runs per Escape press. For example, with A then B pushed, only B
		// is called, and A gets Escape once B pops. With an empty list, Escape does nothing here.
		if (Input.GetKeyDown (KeyCode.Escape) && this.inputEscapeLiseners.Count>0) {
			this.inputEscapeLiseners[this.inputEscapeLiseners.Count-1].Invoke();
		}
	}

	/// <summary>
	/// When AssetsManager.showBuyDialog is set, the in-game store window opens with param as it is.
	/// Otherwise param must be a StoreParam; null or any other type fails at the cast or at the
	/// member access after it.
	/// </summary>
	private void ShowStore(object param)
	{
		if(AssetsManager.showBuyDialog){
			uiStoreCreator.Show(param);
			return;
		}
		StoreParam storeParam = (StoreParam)param;
		Debug.Log("show store "+storeParam);
		// Gold requests dialog 1001; every other price type, gems included, falls to the else
		// branch and 1002.
		if (storeParam.window == PriceType.Gold) {
			// With isBillingWhite set, a short hint shows for 1.5 and the method returns. That
			// skips both the store dialog and the purchase callback registration at the end.
			if(AssetsManager.isBillingWhite){
				GetInstance().uiCommon.uiWordHints.PlayDisappearAni ("金币不足!", 1.5f);
				return;
			}
			Adunion4Unity.Instance.ShowStoreDialog (1001);
		} else {
			if(AssetsManager.isBillingWhite){
				GetInstance().uiCommon.uiWordHints.PlayDisappearAni ("钻石不足!", 1.5f);
				return;
			}
			Adunion4Unity.Instance.ShowStoreDialog (1002);
		}
		// Reached only after a store dialog was requested; the purchase result string is routed to
		// BillingManager.instance.onPurcaseSuccess.
		AdPayCallback.Instance.SetCallback(new System.Action<string>(BillingManager.instance.onPurcaseSuccess));
	}
}
