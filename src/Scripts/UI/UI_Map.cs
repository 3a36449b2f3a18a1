/*
 * Map-and-backpack overlay that pauses the game while it is open. Show sets time scale to 0,
 * activates the object and shows the shared coin/gem, blood and back bars from uiCommon. It then
 * opens the map and the backpack on its blood tab and starts the alpha animation. Hide undoes
 * these steps and restores time scale. The store and back buttons leave through
 * UI_Manage.HandleMessage. SetTutorialStep adds and removes UIPanel components on single buttons
 * for the tutorial.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_Map : MonoInstance<UI_Map>,UIBase {
	public UI_AnimationCtrl uiAnimationCtrl;
	public UI_Map_MapCtrl uiMapCtrl;
	public UI_Map_BackPackCtrl uiBackPackCtrl;

	public UIButton buttonStore;
	private UIWindows whichCallMe;
	/// <summary>
	/// Scale is forced to one only on the first Show; later calls keep whatever scale the object
	/// has.
	/// </summary>
	private bool hasSetScale = false;
	public ScreenAdaptorRoot screenAdaptorRoot;

	private bool buttonEnable = true;
	private int beferoDepth;

	void Start()
	{
		UIEventListener.Get (buttonStore.gameObject).onClick = new UIEventListener.VoidDelegate (ButtonOnClicked);
	}

	// Update is called once per frame
	void Update ()
	{
		if (!buttonEnable)
						return;
	}
	public void Show(object param)
	{
		Adunion4Unity.Instance.HiddenVideoIcon ();
		AdVedioCallBack.Instance.ShowDelayFullScreen ("25"); 
		if (!hasSetScale) {
			transform.localScale = Vector3.one;
			hasSetScale = true;
		}
		// Game time stays frozen while the map is open; Hide calls RecoverTimeScale.
		GameCtrl.SetTimeScale (0);
		gameObject.SetActiveRecursively (true);
		if (param != null) {
			// param must box an int or an int-backed value, or the cast throws. Null keeps the
			// previous whichCallMe.
			whichCallMe = (UIWindows)(int)param;
		}
		ShowUICommon ();
		uiMapCtrl.Show ();
		uiBackPackCtrl.Show (PackWindow.Blood, this);
		EnableButtons ();
		uiAnimationCtrl.Show (UIAnimationType.Alpha, null, AnimationOutFinished);
		// The small full-screen ad is queued only after the tutorial has been played and when the
		// reported time since the last full-screen is at least 60.
		if (GameDataSave.HasPlayedTutorial && AndroidUnityInteract.GetShowFullScreenLastTimeDuration () >= 60f) {
			StartCoroutine (WaitingToShowAds());
		}
	}

	/// <summary>
	/// Measures with Time.realtimeSinceStartup because Show has just set time scale to 0, and a
	/// scaled-time wait such as WaitForSeconds would not finish while paused. Yields one frame at a
	/// time until 0.1 has passed.
	/// </summary>
	IEnumerator WaitingToShowAds(){
		float startTime = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup - startTime < 0.1f) {
			yield return null;
		}
		AndroidUnityInteract.showFullScreenSmall ();
	}
	
	public void ShowUICommon()
	{
		UI_Manage.GetInstance ().uiCommon.Show (UICommonType.Coin_Gem, CommonButtonClicked);
		UI_Manage.GetInstance ().uiCommon.Show (UICommonType.Blood, CommonButtonClicked);
		UI_Manage.GetInstance ().uiCommon.Show (UICommonType.Back, CommonButtonClicked);
	}
	
	public void Hide(object param)
	{
		if (Adunion4Unity.needVideoIcon2) {
			Adunion4Unity.Instance.ShowVideoIcon2 ();
		}
		DisableButtons();
		GameCtrl.RecoverTimeScale ();
		uiBackPackCtrl.Hide ();
		uiMapCtrl.Hide ();
		UI_Manage.GetInstance ().uiCommon.Hide (UICommonType.Coin_Gem);
		UI_Manage.GetInstance ().uiCommon.Hide (UICommonType.Blood);
		UI_Manage.GetInstance ().uiCommon.Hide (UICommonType.Back);
		uiAnimationCtrl.Hide (false);
	}
	
	/// <summary>
	/// Passed to uiAnimationCtrl.Show as its callback. Restores the minimap with hints and
	/// deactivates the whole map hierarchy.
	/// </summary>
	public void AnimationOutFinished()
	{
		MiniMapCtrl.Instance.Show (MiniMapState.MiniMapWithHints);
		this.gameObject.SetActiveRecursively (false);
	}
	
	public void EnableButtons()
	{
		UI_Manage.GetInstance ().uiCommon.EnableButtons();
		buttonEnable = true;
		uiMapCtrl.EnableButtons ();
		uiBackPackCtrl.EnableButtons ();
	}
	public void DisableButtons()
	{
		buttonEnable = false;
		uiMapCtrl.DisableButtons ();
		uiBackPackCtrl.DisableButtons ();
	}
	
	void ButtonOnClicked (GameObject button) {
		// On phones flagged as very bad, the shop is refused with a hint. Otherwise the map hides
		// first, restoring time scale, and the shop opens on its clothes tab with UIMap given as
		// the caller.
		if(button == buttonStore.gameObject) {
			if(GameSystemSetting.IsVeryBadPhone()){
				UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.NotSupport);
				return;
			}
			else{
				AudioController.GetInstance().PlaySound(AudioName.ui_button_normal,1.0f);
				UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Map_Hide,null);
				UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Shop_Show,new ShopParam(ShopWindow.Clothes,UIWindows.UIMap,null));
			}
		}
	}


	public void CommonButtonClicked(UICommonButtons button)
	{
		switch(button)
		{
		case UICommonButtons.GemAdd:
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show,new StoreParam(PriceType.Gem,UIWindows.UIMap));
			break;
		case UICommonButtons.GoldAdd:
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gold, UIWindows.UIMap));

			break;
		case UICommonButtons.Back:
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Map_Hide,null);
			UI_Manage.GetInstance().uiPlayingUICreator.ShowUICommon();
			UI_Manage.GetInstance().uiPlayingUICreator.EnableButtons();
			AudioController.GetInstance().ClearMusic(AudioName.music_main);
			AudioController.GetInstance().PlaySound(AudioName.env,1.0f);
			// Runs only before the tutorial is marked played and while a GameCtrl exists. An
			// unfinished map tutorial sends ClickedMapBack to the game controller's state machine;
			// a finished one restores the tutorial word list.
			if(!GameDataSave.HasPlayedTutorial  && GameCtrl.GetInstance() !=null){
				if(!GameDataSave.TutorialMapFinshed)
				{
					MessageDispatcher.Instance.DispatchMsg(-1,GameCtrl.GetInstance().gameCtrlEntity.ID(),FSMMessageType.ClickedMapBack);
				}
				else{
					UI_Manage.GetInstance().uiCommon.uiTutorial.RecoverWordsList();
				}
			}
			break;
		default:
			break;
		}
	}


	public void IsTouchingMap()
	{
		uiMapCtrl.HideAnimalSkinHints ();
	}

	/// <summary>
	/// Steps must come in order. ClickUseBlood adds a depth-22 UIPanel to the first backpack row's
	/// use button. ClickBack destroys that panel and adds one to the shared back button, and
	/// Recoiver removes it again. uiMapList must hold at least one row.
	/// </summary>
	public void SetTutorialStep(UIMapTutorialStep tutorialStep)
	{
		switch (tutorialStep) {
		case UIMapTutorialStep.Step_ClickUseBlood:
			screenAdaptorRoot.Adjust();
			uiBackPackCtrl.uiMapList[0].objectButtonUse.SetActiveRecursively(true);
			UIPanel uiPanel =uiBackPackCtrl.uiMapList[0].objectButtonUse.AddComponent<UIPanel>();
			uiPanel.depth = 22;
			uiPanel.SetDirty();
			break;
		case UIMapTutorialStep.Step_ClickBack:
			uiBackPackCtrl.uiMapList[0].objectButtonUse.SetActiveRecursively(true);
			uiPanel =uiBackPackCtrl.uiMapList[0].objectButtonUse.GetComponent<UIPanel>();
			Destroy(uiPanel);
			gameObject.GetComponent<UIPanel>().SetDirty();
			UIButton buttonBack = UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.buttonBack;
			uiPanel = buttonBack.gameObject.AddComponent<UIPanel>();
			uiPanel.depth = 22;
			uiPanel.SetDirty();
			buttonBack.gameObject.SetActiveRecursively(false);
			buttonBack.gameObject.SetActiveRecursively(true);
			UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.gameObject.GetComponent<UIPanel>().SetDirty();
			gameObject.GetComponent<UIPanel>().SetDirty();
			break;
		case UIMapTutorialStep.Step_Recoiver:
			uiPanel =UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.buttonBack.gameObject.GetComponent<UIPanel>();
			Destroy(uiPanel);
			UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.GetComponent<UIPanel>().SetDirty();
			gameObject.GetComponent<UIPanel>().SetDirty();
			break;
		default:
			break;
		}
	}
}
