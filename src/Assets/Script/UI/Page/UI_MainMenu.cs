/*
 * Runs the main menu page. It wires all seven buttons to one click handler and shows or hides the
 * page through the UIBase Show/Hide pair. A small state machine in Update handles the first entry
 * in a process: it waits out the fake loading screen, plays the menu music and may open a
 * full-screen ad. While that ad is open it rechecks every 0.4 s, then opens at most one of the
 * seven-day bonus or special offer windows. Static flags limit the ad and that popup check to at
 * most once per process. Show pushes an escape listener that Hide pops, so the two calls must stay
 * paired.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
 
public class UI_MainMenu : MonoInstance<UI_MainMenu>, UIBase {
	
	/// <summary>
	/// Current step of the Update state machine. ShowingSevenDaily and ShowingSpecialOffer have no
	/// case in Update, so nothing further happens once one of them is set.
	/// </summary>
	private MainMenuStates curState = UI_MainMenu.MainMenuStates.Null;
	public UI_AnimationCtrl uiAnimationCtrl;
	public UI_LogoScroll uiLogoScroll;
	public UIButton buttonSetting;
	public UIButton buttonDailyBonus;
	public UIButton buttonSpecialOffer;
	public UIButton buttonStart;
	public UIButton buttonMoreGame;
	public UIButton buttonAchievement;
	public UIButton buttonStore;
	public GameObject MoregamePoint;
	public GameObject AchievementPoint;
	public GameObject SevenBonusPoint;
	private enum MainMenuStates{
		ShowingFakeLoading,
		Null,
		ShowingFullScreen,
		ShowingSevenDaily,
		ShowingSpecialOffer}
	;
	 
	/// <summary>
	/// Paces the ShowingFullScreen checks. It is armed with a 0.4 period when that state is
	/// entered.
	/// </summary>
	private FlexibleRealTimeRegulator m_tTimeRegulator =  new FlexibleRealTimeRegulator();
	/// <summary>
	/// These flags are static, so they outlive a page instance that the creator destroys and
	/// rebuilds; their one-time behaviour applies per process.
	/// </summary>
	private static bool ShouldShowBigAds = true;
	private static bool ShouldShowDailyBonues = true;
	private static bool FirstLoadingGame = true;
	/// <summary>
	/// The scale is forced to one only on the first Show of this instance.
	/// </summary>
	private bool hasSetScale = false;
	public GameObject objectButtoNStart;
	public enum UIMianMenuTutorialStep
	{
		Setp_ClickStart, 
		Finish
	}
 
 
 
	void  Start (){
		UIEventListener.Get (buttonSetting.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get (buttonDailyBonus.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get (buttonSpecialOffer.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get (buttonStart.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get (buttonMoreGame.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get (buttonAchievement.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get (buttonStore.gameObject).onClick = ButtonOnClicked;
 
		if (GameDataSave.HasPlayedTutorial == false) {
			SetTutorialStep (UIMianMenuTutorialStep.Setp_ClickStart);
			AndroidUnityInteract.FlurryTouched (AndroidUnityInteract.FlurryType.guide_1_enter_game, 1);
		}
		
		curState = UI_MainMenu.MainMenuStates.Null;
		// Only the first instance created in a process enters the fake-loading wait; later
		// instances start in Null and skip the ad and popups.
		if (FirstLoadingGame == true) {
			curState = UI_MainMenu.MainMenuStates.ShowingFakeLoading;
		}
		FirstLoadingGame = false;
		// Asks for a server-time refresh early, so that later daily-bonus checks can pass.
		if (MathfVec.ServeTimeReady () == false) {
			AndroidUnityInteract.ResetServeTime ();
		}
 
		// buttonExit becomes the more-games button object. ButtonOnClicked tests buttonExit first,
		// so clicks on that button take the exit branch.
		buttonExit = buttonMoreGame; 
		UITool.setText (buttonStart, "开始游戏");
		UITool.setText (buttonStore, "商城");
		buttonExit.gameObject.SetActiveRecursively (true);
		UITool.setText (buttonExit, "退出游戏");
	}
 
	void  Update (){
		switch (curState) {
		case MainMenuStates.ShowingFakeLoading:
			{
				// Returning keeps the state, so this check repeats every frame until the reported
				// run time reaches 5.
				if (AndroidUnityInteract.GetCurrentRunTime () < 5) {
					return;
				}
				AudioController.GetInstance ().PlaySound (AudioName.music_main, 1);
				StartCoroutine (CloseFakingLoading ());
				// Null is set before the ad check. With no ad left to show, or with the tutorial
				// not yet played, the machine stops here.
				curState = UI_MainMenu.MainMenuStates.Null;
				if (ShouldShowBigAds == true) {
					AndroidUnityInteract.showFullScreenSmall ();
					if (GameDataSave.HasPlayedTutorial == true) {
						curState = UI_MainMenu.MainMenuStates.ShowingFullScreen;
						m_tTimeRegulator.ResetPeriodTime (0.4f);
					}
					ShouldShowBigAds = false;
				}
				break;
			}
		case MainMenuStates.ShowingFullScreen:
			{			
				if (m_tTimeRegulator.IsTimeEnd () == false) {
					break;
				}
				// If the ad is still open, the regulator is re-armed so the popup check waits for
				// another period rather than opening a window over the ad.
				if (AndroidUnityInteract.isFullScreenSmallShowing () == true) {
					m_tTimeRegulator.ReEnableRegulator ();
					break;
				}
				// The daily bonus takes priority. The special offer is only considered when no
				// bonus is due.
				if (ShouldShowDailyBonues && CanRewardDailyBonus () == true) {
					UI_Manage.GetInstance ().HandleMessage (UI_Manage_Message.UMM_SevenDaily_Show, UIWindows.MainMenu);
					curState = UI_MainMenu.MainMenuStates.ShowingSevenDaily;
				} else {
					// Storing today's local day before showing limits the automatic offer to once
					// per local day, even across restarts if GameDataSave persists it.
					if (ShouldShowDailyBonues && GameDataSave.LTO_ShowDay != MathfVec.GetNativeDayTime () && (CheckSpecialOffer () == true)) {
						GameDataSave.LTO_ShowDay = MathfVec.GetNativeDayTime ();
						AndroidUnityInteract.FlurryTouched (AndroidUnityInteract.FlurryType.LTO_show, 1);
						UI_Manage.GetInstance ().HandleMessage (UI_Manage_Message.UMM_SpecialOffer_Show, UIWindows.MainMenu);
						curState = UI_MainMenu.MainMenuStates.ShowingSpecialOffer;
					}
				}
				// The flag is cleared whether or not a window opened, so later passes through this
				// state open nothing.
				ShouldShowDailyBonues = false;
				break;
			}
		}
	}
 
	/// <summary>
	/// Returns false until server time is ready. Otherwise a bonus is due whenever the stored
	/// reward day differs from the server day: a stored day of 10 against a server day of 11 gives
	/// true.
	/// </summary>
	private bool CanRewardDailyBonus (){
		if (MathfVec.ServeTimeReady () == false) {
			return false;
		}
		return GameDataSave.DailuBonusRewardDay != MathfVec.GetServeDayTime ();
	}
 
	/// <summary>
	/// Each Show refreshes the offer button and the red points, replays the alpha animation and
	/// re-enables input. AnimationOutFinished is registered as the animation's finish callback.
	/// </summary>
	public void Show (object param){
		if (hasSetScale == false) {
			this.transform.localScale = Vector3.one;
			hasSetScale = true;
		}
		this.gameObject.SetActiveRecursively (true);
		CheckSpecialOffer ();
		CheckMoreGames ();
		UpdateAchievementPoint ();
		UpdateSevenBonusPoint ();
		uiAnimationCtrl.Show (UIAnimationType.Alpha, null, AnimationOutFinished);
		uiLogoScroll.ResetScrolling ();
		EnableButtons ();
		// The delegate is kept in a field so that Hide pops the same instance that was pushed
		// here.
		inputEscapeLisener = KeyEscapeClicked;
		UI_Manage.GetInstance ().PushInputEscapeLisener (inputEscapeLisener);
		 
		buttonMoreGame.gameObject.SetActiveRecursively (false);
		buttonExit.gameObject.SetActiveRecursively (true);
		UITool.setText (buttonExit, "退出游戏");
	}
 
 
	public void Hide (object param){
		DisableButtons ();
		UI_Manage.GetInstance ().PopInputEscapeLisener (inputEscapeLisener);
		// Deactivation is left to AnimationOutFinished, which runs when the hide animation ends.
		uiAnimationCtrl.Hide (false);
	}
 
	/// <summary>
	/// Also called directly by the creator just before it destroys the UI. It ends the start-button
	/// tutorial if that is still pending.
	/// </summary>
	public void AnimationOutFinished (){
		if (GameDataSave.HasPlayedTutorial != true) {
			SetTutorialStep (UIMianMenuTutorialStep.Finish);
		}
		this.gameObject.SetActiveRecursively (false);
	}
 
	public void EnableButtons (){
		buttonSetting.isEnabled = true;
		buttonDailyBonus.isEnabled = true;
		buttonSpecialOffer.isEnabled = true;
		buttonStart.isEnabled = true;
		buttonMoreGame.isEnabled = true;
		buttonAchievement.isEnabled = true;
		buttonStore.isEnabled = true;
	}
 
	public void DisableButtons (){
		buttonSetting.isEnabled = false;
		buttonDailyBonus.isEnabled = false;
		buttonSpecialOffer.isEnabled = false;
		buttonStart.isEnabled = false;
		buttonMoreGame.isEnabled = false;
		buttonAchievement.isEnabled = false;
		buttonStore.isEnabled = false;
	}
 
	public void KeyEscapeClicked (){
		Debug.Log ("on back");
		// Escape is ignored while the page is inactive or the fake loading wait is still running.
		if (this.gameObject.active == true && curState != MainMenuStates.ShowingFakeLoading) {
			UI_Manage.GetInstance ().HandleMessage (UI_Manage_Message.UMM_Exit_Show, UIWindows.MainMenu);
		}
	}
 
	/// <summary>
	/// Starts at -1 so the first click always passes the debounce.
	/// </summary>
	private float LastButtonClickedTime = -1f;
	private void  ButtonOnClicked ( GameObject button  ){
		// Clicks within 0.1 s of real time are dropped. A click at 3.00 s followed by one at 3.05
		// s handles only the first.
		if (Time.realtimeSinceStartup - LastButtonClickedTime < 0.1f) {
			return;
		}
		LastButtonClickedTime = Time.realtimeSinceStartup;
		if (button == buttonExit.gameObject) {
			AudioController.GetInstance ().PlaySound (AudioName.ui_button_normal);
			UI_Manage.GetInstance ().HandleMessage (UI_Manage_Message.UMM_Exit_Show, UIWindows.MainMenu);
		} else {
			if (button == buttonSetting.gameObject) {
				AudioController.GetInstance ().PlaySound (AudioName.ui_button_normal);
				UI_Manage.GetInstance ().HandleMessage (UI_Manage_Message.UMM_Setting_Show, UIWindows.MainMenu);
			} else {
				if (button == buttonDailyBonus.gameObject) {					
					AudioController.GetInstance ().PlaySound (AudioName.ui_button_normal);
					// The bonus window needs server time. Without it, a refresh is requested and a
					// network hint is shown for 2.5.
					if (MathfVec.ServeTimeReady ()) {
						UI_Manage.GetInstance ().HandleMessage (UI_Manage_Message.UMM_SevenDaily_Show, UIWindows.MainMenu);
					} else {
						AndroidUnityInteract.ResetServeTime ();
						UI_Manage.GetInstance ().uiCommon.uiWordHints.PlayDisappearAni (MyString.NeedNetwork, 2.5f);
					}
				} else {
					if (button == buttonSpecialOffer.gameObject) {
						AudioController.GetInstance ().PlaySound (AudioName.ui_button_normal);
						AndroidUnityInteract.FlurryTouched (AndroidUnityInteract.FlurryType.LTO_show, 1);
						UI_Manage.GetInstance ().HandleMessage (UI_Manage_Message.UMM_SpecialOffer_Show, UIWindows.MainMenu);
					} else {
						if (button == buttonStart.gameObject) {
							ButtonStartClicked ();
						} else {
							if (button == buttonMoreGame.gameObject) {
								AudioController.GetInstance ().PlaySound (AudioName.ui_button_normal);
								// Clearing the point also sets ClickedMoregames, which
								// CheckMoreGames reads.
								if (MoregamePoint.active == true) {
									MoregamePoint.SetActiveRecursively (false);
									GameDataSave.ClickedMoregames = true;
								}
								AndroidUnityInteract.showMoreGames ();
							} else {
								if (button == buttonAchievement.gameObject) {
									AudioController.GetInstance ().PlaySound (AudioName.ui_button_normal);
									UI_Manage.GetInstance ().HandleMessage (UI_Manage_Message.UMM_Achievement_Show, UIWindows.MainMenu);
								} else {
									if (button == buttonStore.gameObject) {
										// On very weak phones the store is refused with a hint and
										// no click sound.
										if (GameSystemSetting.IsVeryBadPhone ()) {
											UI_Manage.GetInstance ().uiCommon.uiWordHints.PlayDisappearAni (MyString.NotSupport);
											return;
										}
										AudioController.GetInstance ().PlaySound (AudioName.ui_button_normal);
										// The menu is hidden before the clothes shop opens, and
										// the shop is told to return to MainMenu.
										UI_Manage.GetInstance ().HandleMessage (UI_Manage_Message.UMM_MainMenu_Hide);
										UI_Manage.GetInstance ().HandleMessage (UI_Manage_Message.UMM_Shop_Show, new ShopParam (ShopWindow.Clothes, UIWindows.MainMenu));
									}
								}
							}
						}
					}
				}
			}
		}
	}
 
	/// <summary>
	/// Routes the shared header buttons. Gem and gold open the store on the matching currency,
	/// while blood hides the menu and opens the supplies shop, except on very weak phones.
	/// </summary>
	void  CommonButtonClicked ( UICommonButtons  button  ){
		switch (button) {
		case UICommonButtons.GemAdd:
			{
				UI_Manage.GetInstance ().HandleMessage (UI_Manage_Message.UMM_Store_Show, new StoreParam (PriceType.Gem, UIWindows.MainMenu));
				break;
			}
		case UICommonButtons.GoldAdd:
			{
				UI_Manage.GetInstance ().HandleMessage (UI_Manage_Message.UMM_Store_Show, new StoreParam (PriceType.Gold, UIWindows.MainMenu));
				break;
			}
		case UICommonButtons.BloodAdd:
			{
				if (GameSystemSetting.IsVeryBadPhone ()) {
					UI_Manage.GetInstance ().uiCommon.uiWordHints.PlayDisappearAni (MyString.NotSupport);
					return;
				}
				UI_Manage.GetInstance ().HandleMessage (UI_Manage_Message.UMM_MainMenu_Hide);
				UI_Manage.GetInstance ().HandleMessage (UI_Manage_Message.UMM_Shop_Show, new ShopParam (ShopWindow.Supplies, UIWindows.MainMenu));
				break;
			}
		}
	}
 
	/// <summary>
	/// If the saved scene still needs downloading, only the download window opens and the menu
	/// stays up.
	/// </summary>
	public void ButtonStartClicked (){
		GameScenes nextScene = GameSceneCtrl.GetSceneFromID (GameDataSave.CurrentSceneID);
		if (GameSceneDownload.NeedDownloadScene (nextScene) == true) {
			UI_Manage.GetInstance ().HandleMessage (UI_Manage_Message.UMM_Downloading_Show, new UIDownloadPara (nextScene, SceneState.ForFighting, DownloadingCall.MainMenu));
			return;
		}
		if (GameDataSave.HasPlayedTutorial == false) {
			AndroidUnityInteract.FlurryTouched (AndroidUnityInteract.FlurryType.guide_2_press_start, 1);
		}
		
		GameCtrl.SetTimeScale (1.00f);
		AudioController.GetInstance ().PlaySound (AudioName.ui_button_normal);
		UI_Manage.GetInstance ().HandleMessage (UI_Manage_Message.UMM_MainMenu_Hide);
		UI_Manage.GetInstance ().uiCommon.Show (UICommonType.Loading, null);
		// Very weak phones always load the Bar scene and have their last fighting scene set to
		// NoviceVillage, instead of loading the saved scene.
		if (GameSystemSetting.IsVeryBadPhone ()) {
			GameSceneCtrl.lastFightingScene = GameScenes.NoviceVillage;
			GameSceneCtrl.LoadingScene (GameScenes.Bar, SceneState.ForFighting);
		} else {
			GameSceneCtrl.LoadingScene (nextScene, SceneState.ForFighting);
		}
	}
 
 
	/// <summary>
	/// Returns false without touching the button while the page is inactive.
	/// </summary>
	public bool CheckSpecialOffer (){
		if (this.gameObject.active == false) {
			return false;
		}
		if (AssetsManager.isWhite || !AssetsManager.isWhite) {
			buttonSpecialOffer.gameObject.SetActiveRecursively (false);
			return false;
		}
		if (LimitedOfferLoader.CanShowSpecialOffer ()) {
			buttonSpecialOffer.gameObject.SetActiveRecursively (true);
			return true;
		}
		buttonSpecialOffer.gameObject.SetActiveRecursively (false);
		return false;
	}
 
	public void CheckMoreGames (){
		MoregamePoint.SetActiveRecursively (false);
		if (AssetsManager.isWhite == true) {
			MoregamePoint.SetActiveRecursively (false);
			return;
		}
		if (GameDataSave.ClickedMoregames == true) {
			MoregamePoint.SetActiveRecursively (false);
			return;
		}
		if (GameDataSave.HasPlayedTutorial == false) {
			MoregamePoint.SetActiveRecursively (false);
			return;
		}
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			MoregamePoint.SetActiveRecursively (false);
			return;		
		}
	}
 
	/// <summary>
	/// For the click-start step, the start button gets its own UIPanel at depth 22 beside the
	/// tutorial overlay. The button is toggled off and on so its widgets pick up the added or
	/// removed panel.
	/// </summary>
	public void SetTutorialStep (UIMianMenuTutorialStep tutorialStep){
		switch (tutorialStep) {
		case UIMianMenuTutorialStep.Setp_ClickStart:
			UI_Manage.GetInstance ().uiCommon.uiTutorial.SetTutorialShow (TutorialStep.MainMenuStart);
			UIPanel panel = objectButtoNStart.gameObject.AddComponent<UIPanel> ();
			panel.depth = 22;
			panel.SetDirty ();
			this.gameObject.GetComponent<UIPanel> ().SetDirty ();
			objectButtoNStart.SetActiveRecursively (false);
			objectButtoNStart.SetActiveRecursively (true);
			break;
		case UIMianMenuTutorialStep.Finish:
			UI_Manage.GetInstance ().uiCommon.uiTutorial.Hide ();
			// Removes the panel added in the click-start step, then refreshes the same way.
			Destroy (objectButtoNStart.GetComponent<UIPanel> ());
			this.gameObject.GetComponent<UIPanel> ().SetDirty ();
			objectButtoNStart.SetActiveRecursively (false);
			objectButtoNStart.SetActiveRecursively (true);
			break;
		}
	}
 
	/// <summary>
	/// Waits one frame after the menu music starts before turning off the fake loading screen.
	/// </summary>
	IEnumerator CloseFakingLoading (){
		yield return null;
		AndroidUnityInteract.disableFakeLoading ();
	}
 
	 
 
 
	public UIButton buttonExit;
	private UI_Manage.InputEscapeLisener inputEscapeLisener;
	 
 
	public void UpdateAchievementPoint (){
		if (this.buttonAchievement.gameObject.active == false) {
			return;
		}
		// Shows the point only while an achievement reward is available, and only when the
		// achievement button is active.
		AchievementPoint.SetActiveRecursively (AchievementLoader.GetCanReward ());
	}
 
	public void UpdateSevenBonusPoint (){
		if (this.buttonDailyBonus.gameObject.active == false) {
			return;
		}
		// The bonus point also requires the tutorial to be done, matching the ShowingFullScreen
		// path.
		SevenBonusPoint.SetActiveRecursively (CanRewardDailyBonus () && GameDataSave.HasPlayedTutorial == true);
	}
	/// <summary>
	/// Runs on every activation, including each Show, and schedules a delayed full-screen ad.
	/// </summary>
	public void OnEnable ()
	{
		Debug.Log ("+++ mainmenu.OnEnable()");
		(global::AdVedioCallBack.Instance as AdVedioCallBack).ShowDelayFullScreen ("15");
	}
 
}
