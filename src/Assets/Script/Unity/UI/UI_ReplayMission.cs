/*
 * Shows a paused mission list window with main, side and daily tabs, filling a grid of pooled item
 * widgets with mission IDs chosen for each tab. Show pauses time, picks the opening tab from saved
 * receive flags, the navigation target or a fallback to daily, then registers the escape handler
 * and plays the open animation. Hide undoes these, and the animation's finish callback deactivates
 * the object. SetCurMissionType moves the chosen tab header up, builds the ID list and passes it
 * to CreateItems, which grows or trims the pool to match before a coroutine sets the scroll bounds
 * one frame later.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class UI_ReplayMission : MonoInstance<UI_ReplayMission>, UIBase
{
	public UI_AnimationCtrl uiAnimationCtrl;
	public UIButton buttonBack;
	
	public UIScrollView uiScrollView;
	public UIGrid uiGrid;
	public GameObject ItemPrefab;
	public List<UI_ReplayMission_Item> replayMissionItem = new List<UI_ReplayMission_Item>();

	public float NormalY = 127f;
	public float CenterY = 135f;
	
	public UIButton buttonMainMission;
	public UIButton buttonSideMission;
	public Transform MainMissionTrans;
	public Transform SideMissionTrans;
	
	public UIButton buttonDailyMission;
	public Transform DailyMissionTrans;
	public GameObject labelSideNoMission;
	public GameObject labelMainReplay;
	public GameObject labelSideDescribe;


	/// <summary>
	/// Set from Show's param through an int cast; a null param leaves the previous caller in place.
	/// </summary>
	private UIWindows whichCallMe;//用来判断是从哪个UI来调用的
	/// <summary>
	/// Scroll view position recorded after layout; OnDragFinished springs back to it when the list
	/// holds one or two items.
	/// </summary>
	private Vector3 localPosition = Vector3.zero;
	/// <summary>
	/// Show resets this to Null so the first SetCurMissionType call after opening rebuilds the
	/// list, even for the tab shown last time.
	/// </summary>
	private ReplayMissionState curState = ReplayMissionState.Null;

	/// <summary>
	/// Scale is forced to one only on the first Show.
	/// </summary>
	private  bool hasSetScale = false;

	private void Start()
	{
		UIEventListener.Get(buttonBack.gameObject).onClick   = ButtonOnClicked;
		UIEventListener.Get(buttonMainMission.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonSideMission.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonDailyMission.gameObject).onClick = ButtonOnClicked;
	}
	
	private void Update()
	{
		// While the tutorial waits on ClickSideMission, an escape key press, a first touch
		// beginning or a left mouse press ends the tutorial by jumping to FinishedAll.
		if (UI_Manage.GetInstance().uiCommon.uiTutorial.GetCurStep() == TutorialStep.ClickSideMission)
		{
			if (Input.GetKeyDown(KeyCode.Escape)
				|| Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began
				|| Input.GetMouseButtonDown(0))
				UI_Manage.GetInstance().uiCommon.uiTutorial.SetTutorialShow(TutorialStep.FinishedAll);
		}
		
	}

	public void Show(object param)
	{

		Adunion4Unity.Instance.HiddenVideoIcon();
		AdVedioCallBack.Instance.ShowDelayFullScreen("16");
		Debug.Log("+++ UI_ReplayMission.Show()");
		// Time scale stays at zero while the window is open and Hide restores it, so waits in this
		// window must use real time.
		GameCtrl.SetTimeScale(0);
		curState = ReplayMissionState.Null;
		
		if (!hasSetScale) 
		{
			this.transform.localScale = Vector3.one;
			hasSetScale = true;
		}
		this.gameObject.SetActiveRecursively(true);

		// Opening tab priority is a received main mission or the pending replay hint, then a
		// received branch mission, then the navigation target, else daily. If the navigation type
		// is neither Main nor Branch, no tab is set and curState stays Null.
		if (GameDataSave.ReceivedCurMissionMain || ShouldShowMainMissionReplay())
			SetCurMissionType(ReplayMissionState.ShowingMainMission);
		else if (GameDataSave.ReceivedCurMissionBranch)
			SetCurMissionType(ReplayMissionState.ShowingSideMission);
		else if (MissionCtrl.ShouldNavMission)
		{
			switch (MissionCtrl.NavMissionType)
			{
				case MissionUnlockType.Main:
					SetCurMissionType(ReplayMissionState.ShowingMainMission);
					break;
				case MissionUnlockType.Branch:
					SetCurMissionType(ReplayMissionState.ShowingSideMission);
					break;
			}
		}
		else
			SetCurMissionType(ReplayMissionState.ShowingDailyMission);

		// param must be a boxed int, because unboxing any other boxed type with (int) throws
		// InvalidCastException.
		if (param != null)
			whichCallMe = (UIWindows)(int)param;
			
		
		EnableButtons();
		
		UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
		
		uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale);
		uiAnimationCtrl.onHideFinished += AnimationOutFinished;
		
		AndroidUnityInteract.showFeatureView(AndroidUnityInteract.FeatureViewPosType.MIDDLE);
		// The small full-screen view is queued only after the tutorial has been played and when
		// GetShowFullScreenLastTimeDuration reports 60 or more.
		if ((GameDataSave.HasPlayedTutorial)
			&& (AndroidUnityInteract.GetShowFullScreenLastTimeDuration() >= 60))
		{
			StartCoroutine(WaitingToShowAds());
		}
	}

	/// <summary>
	/// Waits 0.1 seconds by realtimeSinceStartup, because scaled time is frozen while the window is
	/// open, then shows the small full-screen view.
	/// </summary>
	IEnumerator WaitingToShowAds()
	{
		float startTime = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup - startTime < 0.1f)
		{
			yield return null;
		}
		AndroidUnityInteract.showFullScreenSmall();
	}


	/// <summary>
	/// Undoes Show. Buttons are disabled so no click lands during the close animation, and the
	/// escape listener pushed in Show is popped; AnimationOutFinished deactivates the object later.
	/// </summary>
	public void Hide(object param)
	{

		if (Adunion4Unity.needVideoIcon2 == true)
		{
			Adunion4Unity.Instance.ShowVideoIcon2();
		}
		AndroidUnityInteract.hideFeatureView();
		DisableButtons();
		GameCtrl.RecoverTimeScale();
		UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
	
		uiAnimationCtrl.Hide();
	}
	
	public void AnimationOutFinished()
	{
		this.gameObject.SetActiveRecursively(false);
	}
	
	public void EnableButtons()
	{
		buttonBack.isEnabled = true;
		buttonMainMission.isEnabled = true;
		buttonSideMission.isEnabled = true;
		buttonDailyMission.isEnabled = true;
	}

	public void DisableButtons()
	{
		buttonBack.isEnabled = false;
		buttonMainMission.isEnabled = false;
		buttonSideMission.isEnabled = false;
		buttonDailyMission.isEnabled = false;
	}

	public void KeyEscapeClicked()
	{
		// Escape acts only while the back button is active. A showing small full-screen view is
		// closed first, so one press closes it and the next press closes the window.
		if (buttonBack.gameObject.active)
		{
			if (AndroidUnityInteract.isFullScreenSmallShowing()) {
				AndroidUnityInteract.hideFullScreenSmall();
			} else {
				ButtonOnClicked(buttonBack.gameObject);
			}
			
		}
	}

	/// <summary>
	/// Entry 0 must be finished, entry 1 unfinished and the hint not yet shown, and a received
	/// branch mission suppresses the hint. Once SetCurMissionType shows the hint it sets
	/// HasShowReplayTutorial, so later calls return false.
	/// </summary>
	public bool ShouldShowMainMissionReplay()
	{
		if (GameDataSave.ReceivedCurMissionBranch || GameDataSave.ReceivedCurMissionBranch)
			return false;
		if (MissionMainLoader.GetMissionMainRealData(0).hasFinished
			&& !MissionMainLoader.GetMissionMainRealData(1).hasFinished
			&& !GameDataSave.HasShowReplayTutorial)
			return true;
		return false;
	}

	private void SetCurMissionType(ReplayMissionState state)
	{
		// Clicking the tab that is already current returns here without rebuilding the items.
		if (curState == state)
			return;
		curState = state;
		
		
		// Both hint labels are hidden and all three headers are dropped to NormalY before the
		// selected header is raised to CenterY, so only one header stands out.
		this.labelMainReplay.SetActiveRecursively(false);
		this.labelSideDescribe.SetActiveRecursively(false);
		Vector3 v = MainMissionTrans.localPosition;
		v.y = NormalY;
		MainMissionTrans.localPosition = v;
		
		v = SideMissionTrans.localPosition;
		v.y = NormalY;
		SideMissionTrans.localPosition = v;

		v = DailyMissionTrans.localPosition;
		v.y = NormalY;
		DailyMissionTrans.localPosition = v;
		
		switch (curState)
		{
			case ReplayMissionState.ShowingMainMission:
				v = MainMissionTrans.localPosition;
				v.y = CenterY;
				MainMissionTrans.localPosition = v;
				
				List<int> mainList = GetMainMissionIDs();				
				CreateItems(mainList, MissionUnlockType.Main);
				
				// Showing the replay hint also marks it as shown and moves the tutorial to
				// ClickSideMission, which Update then watches for input.
				if (ShouldShowMainMissionReplay())
				{
					this.labelMainReplay.SetActiveRecursively(true);
					GameDataSave.HasShowReplayTutorial = true;
					UI_Manage.GetInstance().uiCommon.uiTutorial.SetTutorialShow(TutorialStep.ClickSideMission);
				}
				break;
				
			case ReplayMissionState.ShowingSideMission:
				v = SideMissionTrans.localPosition;
				v.y = CenterY;
				SideMissionTrans.localPosition = v;
				
				List<int> branchList = GetBranchMissionIDs();
				CreateItems(branchList, MissionUnlockType.Branch);
				// The side-quest description appears once, and only when one or two branch
				// missions are listed.
				if (!GameDataSave.HasShowSideQuestDes
					&& branchList.Count >= 1
					&& branchList.Count <= 2)
				{
					this.labelSideDescribe.SetActiveRecursively(true);
					GameDataSave.HasShowSideQuestDes = true;
				}
				break;
			
			case ReplayMissionState.ShowingDailyMission:
				v = DailyMissionTrans.localPosition;
				v.y = CenterY;
				DailyMissionTrans.localPosition = v;
				
				List<int> dailyList = GetDailyMissionIDs();
				CreateItems(dailyList, MissionUnlockType.Daily);
				
				break;
				
		}

	}

    /// <summary>
    /// Order is the received main mission, then lastUnfinishedID, then finished kind IDs walked
    /// from the end, skipping any already added. lastUnfinishedID is one past the index of the last
    /// finished kind. For example, with kinds [0,1,2], 0 and 1 finished and nothing received, the
    /// result is [2,1,0]. When every kind is finished it equals Count and is not added.
    /// </summary>
    private List<int> GetMainMissionIDs()
    {
        List<int> arr = new List<int>();
		if (GameDataSave.ReceivedCurMissionMain)
		{
			arr.Add(GameDataSave.MissionMainID);
		}
		
		int lastUnfinishedID = 0;
		List<int> missionMainKindIDs = MissionMainLoader.GetMissionKindIDs();
		for (int i = 0; i < missionMainKindIDs.Count; i++)
		{
			if (MissionMainLoader.GetMissionMainRealData(missionMainKindIDs[i]).hasFinished)
			{
				lastUnfinishedID = i + 1;
			}
		}
		
		if ((lastUnfinishedID < missionMainKindIDs.Count)
		    && (!arr.Contains(lastUnfinishedID)))
		{
			arr.Add(lastUnfinishedID);
		}
		
		List<int> missionMainKindIDs2 = MissionMainLoader.GetMissionKindIDs();
		for (int i = missionMainKindIDs2.Count - 1; i >= 0; i--)
		{
			if ((!arr.Contains(missionMainKindIDs2[i])) 
				&& (MissionMainLoader.GetMissionMainRealData(missionMainKindIDs2[i]).hasFinished))
			{
				arr.Add(missionMainKindIDs2[i]);
			}
		}
		
		return arr;
    }
    
    /// <summary>
    /// The received branch mission and the navigation target come first, with no duplicate check
    /// between them. Then come unlocked unfinished missions and then unlocked finished ones, each
    /// group walking the kind list from its end.
    /// </summary>
    private List<int> GetBranchMissionIDs()
    {
    	List<int> missionIDs = MissionBranchLoader.GetMissionBranchKindIDs();
    	List<int> arr = new List<int>();
    	List<int> arr2 = new List<int>();
    	
    	if (GameDataSave.ReceivedCurMissionBranch)
		{
			arr.Add(GameDataSave.MissionBranchID);
		}
		
		if (MissionCtrl.ShouldNavMission && (MissionCtrl.NavMissionType == MissionUnlockType.Branch))
		{
			arr.Add(MissionCtrl.NavMissionID);
		}
    	
        for (int i = missionIDs.Count - 1; i >= 0; i--)
        {
        	if ((!arr.Contains(missionIDs[i])) 
				&& (MissionBranchLoader.IfMissionUnlock(missionIDs[i])))
			{
				if (MissionBranchLoader.IfMissionFinished(missionIDs[i]))
				{
					arr2.Add(missionIDs[i]);
				}
				else
				{
					arr.Add(missionIDs[i]);
				}
			}
        }
        
        arr.AddRange(arr2);
        
        return arr;
    }
    
    /// <summary>
    /// Groups the current daily missions while keeping their order within each group: finished but
    /// unrewarded first, then unfinished, then already rewarded. hasReward is indexed alongside
    /// curMissionID, so it needs at least as many entries.
    /// </summary>
    private List<int> GetDailyMissionIDs()
    {
        List<int> arr = new List<int>();
        List<int> arr2 = new List<int>();
        List<int> arr3 = new List<int>();
		DailyMissionRealtimeData dailyMissionRealtimeData = DailyMissionLoader.GetDailyMissionRealtimeData();
		for (int i = 0; i < dailyMissionRealtimeData.curMissionID.Count; i++)
		{
			if (dailyMissionRealtimeData.hasReward[i])
			{
				arr3.Add(dailyMissionRealtimeData.curMissionID[i]);
			}
			else if (DailyMissionLoader.IsDailyMissionFinished(dailyMissionRealtimeData.curMissionID[i]))
			{
				arr2.Add(dailyMissionRealtimeData.curMissionID[i]);
			}
			else
			{
				arr.Add(dailyMissionRealtimeData.curMissionID[i]);
			}
		}
		
		List<int> arr4 = new List<int>();
		arr4.AddRange(arr2);
		arr4.AddRange(arr);
		arr4.AddRange(arr3);

        return arr4;
    }
	
	/// <summary>
	/// Matches the pool to the ID count so that item i shows IDs[i]. New prefab instances go under
	/// the grid; extras are destroyed from the end, so 5 items and 3 IDs removes items 4 and 3.
	/// </summary>
	private void CreateItems(List<int> IDs, MissionUnlockType missionUnlockType)
	{

		GameObject gameObject = null;
		int currentChildCount = this.replayMissionItem.Count;

		if (currentChildCount < IDs.Count)
		{
			for (int i = currentChildCount; i < IDs.Count; i++)
			{
				gameObject = (Instantiate(ItemPrefab) as GameObject);
				this.replayMissionItem.Add(gameObject.GetComponent<UI_ReplayMission_Item>());
				
				// Local position and scale are reset after parenting, so a new item starts at the
				// grid origin with unit scale whatever its prefab transform.
				gameObject.transform.parent = uiGrid.transform;
				gameObject.transform.localPosition = Vector3.zero;
				gameObject.transform.localScale = Vector3.one;
			}
		}
		else
		{
			for (int i = currentChildCount - 1; i > IDs.Count - 1; i--)
			{
				GameObject needToDestoryObj = this.replayMissionItem[i].gameObject;
				this.replayMissionItem.RemoveAt(i);
				// DestroyImmediate removes the child now, so the Reposition below does not lay out
				// objects still awaiting deferred destruction.
				GameObject.DestroyImmediate(needToDestoryObj);
			}
		}
		
		
		for (int i = 0; i < IDs.Count; i++)
		{
			this.replayMissionItem[i].Show(IDs[i], missionUnlockType);//missionUnlockType只是告诉按钮点了Main mission Branch mission还是daily mission
		}
		
		uiGrid.Reposition();
		uiScrollView.ResetPosition();
		// Grid layout settles a frame later, so bounds and the remembered position are set in a
		// coroutine.
		StartCoroutine(ScrollToFirstItem());
		// The empty-list label appears only for an empty side tab; every other case hides it.
		if ((missionUnlockType == MissionUnlockType.Branch) && (IDs.Count == 0))
			this.labelSideNoMission.SetActiveRecursively(true);
		else
			this.labelSideNoMission.SetActiveRecursively(false);

	}//end CreateItems

	/// <summary>
	/// After one frame, lets a list of one or two items drag past its bounds and records the
	/// position OnDragFinished returns to. Empty lists and lists of three or more stay restricted.
	/// </summary>
	private IEnumerator ScrollToFirstItem()
	{
		yield return null;
		uiScrollView.ResetPosition();
		if ((this.replayMissionItem.Count <= 2) && (this.replayMissionItem.Count > 0))
			uiScrollView.ShouldRestrictWithinBounds = false;
		else
			uiScrollView.ShouldRestrictWithinBounds = true;
		uiScrollView.onDragFinished = OnDragFinished;

		if (this.replayMissionItem.Count > 0)
			this.localPosition = uiScrollView.transform.localPosition;
	}

	/// <summary>
	/// Only for one or two items, a scroll view not moving vertically and momentum-and-spring drag.
	/// The spring's strength of 8 replaces the 13 passed to Begin.
	/// </summary>
	public void OnDragFinished()
	{
		if ((this.replayMissionItem.Count <= 2) 
			&& (this.replayMissionItem.Count > 0)
			&& !uiScrollView.shouldMoveVertically
			&& (uiScrollView.dragEffect == UIScrollView.DragEffect.MomentumAndSpring))
			SpringPanel.Begin(uiScrollView.GetComponent<UIPanel>().gameObject, localPosition, 13f).strength = 8f;
	}
	
	private void ButtonOnClicked(GameObject button)
	{
		if (button == this.buttonBack.gameObject)
		{
			// Back closes through UI_Manage's hide message rather than calling Hide directly, then
			// has the playing UI recheck its mission button scale.
			AudioController.GetInstance().PlaySound(AudioName.ui_button_close);
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_ReplayMission_Hide);
			
			UI_Manage.GetInstance().uiPlayingUICreator.CheckButtonMissionScale();
		}
		else if (button == this.buttonMainMission.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			SetCurMissionType(ReplayMissionState.ShowingMainMission);
		}
		else if (button == this.buttonSideMission.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			SetCurMissionType(ReplayMissionState.ShowingSideMission);
		}
		else if (button == this.buttonDailyMission.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			SetCurMissionType(ReplayMissionState.ShowingDailyMission);
		}
	}
	
	/// <summary>
	/// Does nothing while the window is inactive; otherwise asks each pooled item to refresh
	/// itself.
	/// </summary>
	public void UpdateState()
	{
		if (!this.gameObject.active)
		{
			return;
		}
	
		for (int i = 0; i < this.replayMissionItem.Count; i++)
		{
			this.replayMissionItem[i].UpdateState();
		}
	}
	

}
