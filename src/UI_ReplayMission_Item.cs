/*
 * Draws one row of a mission list for a main, branch or daily mission and reacts to its five
 * buttons. Show stores the ID and type and calls UpdateState, which hands off to a routine for
 * that type. The main and branch routines work out a MissionState from saved progress and the
 * current-mission flags in GameDataSave. Each routine then sets the name and icon, builds reward
 * lists for SetReward, and sets the stars, tracking markers or claim and progress widgets. Clicks
 * go to ButtonOnClicked, which forwards to MissionCtrl or UI_Manage, or pays a daily reward and
 * redraws the row.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_ReplayMission_Item : MonoBehaviour {
	public UIButton buttonReplay;
	public UIButton buttonClaim;
	public UIButton buttonGiveUp;
	public UIButton buttonTrack;
	public UIButton buttonTrackCancel;
	public UISprite sIconMain;
	public UISprite sIconSide;
	public UISprite sIconDaily;
	public UILabel lClaimed;
	
	/// <summary>
	/// Three fixed reward slots that SetReward fills in list order; slots past the list's length
	/// are hidden.
	/// </summary>
	public GameObject objectAllRewardItems;
	public GameObject objectRewardItem1;
	public UISprite spriteRewardItem1;
	public UILabel labelRewardItem1;
	public GameObject objectRewardItem2;
	public UISprite spriteRewardItem2;
	public UILabel labelRewardItem2;
	public GameObject objectRewardItem3;
	public UISprite spriteRewardItem3;
	public UILabel labelRewardItem3;
	
	/// <summary>
	/// Star overlays; SetStars turns on the first N of them from left to right.
	/// </summary>
	public GameObject objectAllStarsItems;
	public UISprite spriteStarItem1Front;
	public UISprite spriteStarItem2Front;
	public UISprite spriteStarItem3Front;
	
	public GameObject objectProgress;
	public UISprite spriteProgress;
	public UILabel labelProgress;
	
	/// <summary>
	/// objectNew is only left on for not-started missions; SetNewState then chooses which one of
	/// the three track objects below to show.
	/// </summary>
	public GameObject objectNew;
	public GameObject objectTrack;
	public GameObject objectTracking;
	public GameObject objectTrackingNoButton;
	
	public UILabel lMissionNameShort;
	public UILabel lMissionNameLong;
	public UILabel lMissionNameNew;
	
	/// <summary>
	/// Set only by Show and read by every other method, so Show must run before any click or
	/// UpdateState call.
	/// </summary>
	MissionUnlockType missionType;
	int missionID;
	
	/// <summary>
	/// Null is used only for daily missions. For main and branch missions the state comes from
	/// realData.hasFinished and from whether this mission is the received current mission.
	/// </summary>
	private enum MissionState {
		Null = 0,
		NotStart = 1,
		Playing = 2,
		Replaying = 3,
		Finished = 4
	};
	
	// Use this for initialization
	void Start () {
		// All five buttons share one handler, which tells them apart by comparing GameObjects.
		UIEventListener.Get(buttonReplay.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonClaim.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonGiveUp.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonTrack.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonTrackCancel.gameObject).onClick = ButtonOnClicked;
	}
	
	public void Show(int _ID, MissionUnlockType _missionType) {
		// Everything is switched on first, so each Set routine only turns off what does not apply.
		// Any widget a routine leaves alone stays visible.
		gameObject.SetActiveRecursively(true);//这里一定是启用所有的子物体

		missionID = _ID;
		missionType = _missionType;
		
		UpdateState();
	}
	
	/// <summary>
	/// Public so that a claim can redraw the row in place. A type outside the three cases leaves
	/// the row unchanged.
	/// </summary>
	public void UpdateState() {
		switch (missionType) {
		case MissionUnlockType.Main:
			SetMainMissionState();
			break;
		case MissionUnlockType.Branch:
			SetBranchMissionState();
			break;
		case MissionUnlockType.Daily:
			SetDailyMissionState();
			break;	
		}
	}
	
	/// <summary>
	/// For main and branch missions, NotStart shows the short title plus the "new" label, and every
	/// other state shows only the long title. Daily missions ignore the state and show the
	/// description. Only the other types' icons are hidden, so this type's icon stays visible from
	/// Show. Titles are looked up by using missionID as an index.
	/// </summary>
	void SetIconAndName(MissionState state) {
		switch (missionType) {
		case MissionUnlockType.Main:
			if (state == MissionState.NotStart) {
				lMissionNameNew.gameObject.SetActiveRecursively(true);
				lMissionNameShort.gameObject.SetActiveRecursively(true);
				lMissionNameLong.gameObject.SetActiveRecursively(false);
				lMissionNameShort.text = MissionString.MissionMainTitle[missionID];
			}
			else {
				lMissionNameShort.gameObject.SetActiveRecursively(false);
				lMissionNameNew.gameObject.SetActiveRecursively(false);
				lMissionNameLong.gameObject.SetActiveRecursively(true);
				lMissionNameLong.text = MissionString.MissionMainTitle[missionID];
			}
			sIconDaily.gameObject.SetActiveRecursively(false);
			sIconSide.gameObject.SetActiveRecursively(false);
			break;	
		case MissionUnlockType.Branch:
			if (state == MissionState.NotStart) {
				lMissionNameNew.gameObject.SetActiveRecursively(true);
				lMissionNameShort.gameObject.SetActiveRecursively(true);
				lMissionNameLong.gameObject.SetActiveRecursively(false);
				lMissionNameShort.text = MissionString.MissionBranchTitle[missionID];
			}
			else {
				lMissionNameShort.gameObject.SetActiveRecursively(false);
				lMissionNameNew.gameObject.SetActiveRecursively(false);
				lMissionNameLong.gameObject.SetActiveRecursively(true);
				lMissionNameLong.text = MissionString.MissionBranchTitle[missionID];
			}
			sIconMain.gameObject.SetActiveRecursively(false);
			sIconDaily.gameObject.SetActiveRecursively(false);
			break;
		case MissionUnlockType.Daily:
			lMissionNameShort.gameObject.SetActiveRecursively(false);
			lMissionNameNew.gameObject.SetActiveRecursively(false);
			lMissionNameLong.gameObject.SetActiveRecursively(true);
			lMissionNameLong.text = DailyMissionLoader.GetDailyMissionOriData(missionID).description;
			sIconMain.gameObject.SetActiveRecursively(false);
			sIconSide.gameObject.SetActiveRecursively(false);
			break;	
		}
	}
	
	/// <summary>
	/// The state is decided as follows. Unfinished and this is the received main mission gives
	/// Playing, and unfinished otherwise gives NotStart. Finished and currently received gives
	/// Replaying, and finished otherwise gives Finished. The claim, claimed and progress widgets
	/// are used only by daily rows, so they are hidden here.
	/// </summary>
	void SetMainMissionState() {
		MissionState state = MissionState.Null;
		lClaimed.gameObject.SetActiveRecursively(false);
		buttonClaim.gameObject.SetActiveRecursively(false);
		objectProgress.gameObject.SetActiveRecursively(false);
		MissionMainOriData oriData = MissionMainLoader.GetMissionOriData(missionID);
		MissionMainRealData realData = MissionMainLoader.GetMissionMainRealData(missionID);
		
		if (!realData.hasFinished) {
			if (GameDataSave.ReceivedCurMissionMain && GameDataSave.MissionMainID == missionID) {//正在进行，未完成
				state = MissionState.Playing;
			}
			else {//未开始 或 进行中但被Ignore
				state = MissionState.NotStart;
			}
		}
		else {
			if(GameDataSave.ReceivedCurMissionMain && GameDataSave.MissionMainID == missionID) {//进行中(重新挑战)
				state = MissionState.Replaying;
			}
			else {//已通关
				state = MissionState.Finished;
			}
		}
		
		SetIconAndName(state);
		
		// IDs and nums are parallel lists. A reward with a negative ID is skipped, so the two
		// lists stay aligned. For example, ID1=5, ID2=-1 and ID3=7 give IDs [5,7] and nums
		// [num1,num3], which fill slots 1 and 2 and hide slot 3.
		List<int> IDs = new List<int>();
		List<int> nums = new List<int>();
		
		
		switch (state) {
		// A mission not yet started shows its first-clear rewards, no stars and the tracking
		// markers.
		case MissionState.NotStart:
			buttonGiveUp.gameObject.SetActiveRecursively(false);
			buttonReplay.gameObject.SetActiveRecursively(false);
			
			if (oriData.reward_ID1 >= 0) {
				IDs.Add(oriData.reward_ID1);
				nums.Add(oriData.reward_num1);
			}
			if (oriData.reward_ID2 >= 0) {
				IDs.Add(oriData.reward_ID2);
				nums.Add(oriData.reward_num2);
			}
			if (oriData.reward_ID3 >= 0) {
				IDs.Add(oriData.reward_ID3);
				nums.Add(oriData.reward_num3);
			}
			SetReward(IDs, nums);
			
			SetStars(0);
			
			SetNewState();
			break;
		case MissionState.Playing:
			// Only a mission in progress shows the give-up button.
			buttonGiveUp.gameObject.SetActiveRecursively(true);
			objectNew.gameObject.SetActiveRecursively(false);
			buttonReplay.gameObject.SetActiveRecursively(false);
			
			if (oriData.reward_ID1 >= 0) {
				IDs.Add(oriData.reward_ID1);
				nums.Add(oriData.reward_num1);
			}
			if (oriData.reward_ID2 >= 0) {
				IDs.Add(oriData.reward_ID2);
				nums.Add(oriData.reward_num2);
			}
			if (oriData.reward_ID3 >= 0) {
				IDs.Add(oriData.reward_ID3);
				nums.Add(oriData.reward_num3);
			}
			SetReward(IDs, nums);
			
			SetStars(0);break;
		// A replay shows the replay rewards, which have at most two entries, and the stars already
		// earned. buttonGiveUp is not touched here, so after Show it stays visible.
		case MissionState.Replaying:
			objectNew.gameObject.SetActiveRecursively(false);
			buttonReplay.gameObject.SetActiveRecursively(false);
			
			if (oriData.replay_ID1 >= 0) {
				IDs.Add(oriData.replay_ID1);
				nums.Add(oriData.replay_num1);
			}
			if (oriData.replay_ID2 >= 0) {
				IDs.Add(oriData.replay_ID2);
				nums.Add(oriData.replay_num2);
			}
			
			SetReward(IDs, nums);
			// One star for clearing plus one for each special goal. Both goals give 3, neither
			// gives 1, and exactly one gives 2.
			if (realData.hasFinishedSpecial1 && realData.hasFinishedSpecial2) {
				SetStars(3);
			}
			else if (!realData.hasFinishedSpecial1 && !realData.hasFinishedSpecial2) {
				SetStars(1);
			}
			else {
				SetStars(2);
			}
			break;
		case MissionState.Finished:
			// Replay is offered only while neither a main nor a branch mission is currently
			// received.
			if(!GameDataSave.ReceivedCurMissionMain && !GameDataSave.ReceivedCurMissionBranch) {
				buttonReplay.gameObject.SetActiveRecursively(true);
			}
			else {
				buttonReplay.gameObject.SetActiveRecursively(false);
			}
			buttonGiveUp.gameObject.SetActiveRecursively(false);
			objectNew.gameObject.SetActiveRecursively(false);
			if (oriData.replay_ID1 >= 0) {
				IDs.Add(oriData.replay_ID1);
				nums.Add(oriData.replay_num1);
			}
			if (oriData.replay_ID2 >= 0) {
				IDs.Add(oriData.replay_ID2);
				nums.Add(oriData.replay_num2);
			}
			SetReward(IDs, nums);
			
			
			if (realData.hasFinishedSpecial1 && realData.hasFinishedSpecial2) {
				SetStars(3);
			}
			else if (!realData.hasFinishedSpecial1 && !realData.hasFinishedSpecial2) {
				SetStars(1);
			}
			else {
				SetStars(2);
			}
			break;
		}
	}
	
	/// <summary>
	/// Same state table and layout as the main routine, but it checks the branch flags and reads
	/// branch data. In the Playing case buttonGiveUp is not set, so it keeps its earlier state.
	/// </summary>
	void SetBranchMissionState() {
		MissionState state = MissionState.Null;
		
		lClaimed.gameObject.SetActiveRecursively(false);
		buttonClaim.gameObject.SetActiveRecursively(false);
		objectProgress.gameObject.SetActiveRecursively(false);
		MissionBranchOriData oriData = MissionBranchLoader.GetMissionBranchOriData(missionID);
		MissionBranchRealData realData = MissionBranchLoader.GetMissionBranchRealData(missionID);
		
		if (!realData.hasFinished) {
			if (GameDataSave.ReceivedCurMissionBranch && GameDataSave.MissionBranchID == missionID) {
				state = MissionState.Playing;
			}
			else {
				state = MissionState.NotStart;
			}
		}
		else {
			if(GameDataSave.ReceivedCurMissionBranch && GameDataSave.MissionBranchID == missionID) {//进行中(重新挑战)
				state = MissionState.Replaying;
			}
			else {
				state = MissionState.Finished;
			}
		}
		
		SetIconAndName(state);
		
		List<int> IDs = new List<int>();
		List<int> nums = new List<int>();
		
		switch (state) {
		case MissionState.NotStart:
			buttonGiveUp.gameObject.SetActiveRecursively(false);
			buttonReplay.gameObject.SetActiveRecursively(false);
			
			if (oriData.reward_ID1 >= 0) {
				IDs.Add(oriData.reward_ID1);
				nums.Add(oriData.reward_num1);
			}
			if (oriData.reward_ID2 >= 0) {
				IDs.Add(oriData.reward_ID2);
				nums.Add(oriData.reward_num2);
			}
			if (oriData.reward_ID3 >= 0) {
				IDs.Add(oriData.reward_ID3);
				nums.Add(oriData.reward_num3);
			}
			SetReward(IDs, nums);
			
			SetStars(0);
			
			SetNewState();
			break;
		case MissionState.Playing:
			objectNew.gameObject.SetActiveRecursively(false);
			buttonReplay.gameObject.SetActiveRecursively(false);
			
			if (oriData.reward_ID1 >= 0) {
				IDs.Add(oriData.reward_ID1);
				nums.Add(oriData.reward_num1);
			}
			if (oriData.reward_ID2 >= 0) {
				IDs.Add(oriData.reward_ID2);
				nums.Add(oriData.reward_num2);
			}
			if (oriData.reward_ID3 >= 0) {
				IDs.Add(oriData.reward_ID3);
				nums.Add(oriData.reward_num3);
			}
			SetReward(IDs, nums);
			
			SetStars(0);
			break;
		case MissionState.Replaying:
			objectNew.gameObject.SetActiveRecursively(false);
			buttonReplay.gameObject.SetActiveRecursively(false);
			
			if (oriData.replay_ID1 >= 0) {
				IDs.Add(oriData.replay_ID1);
				nums.Add(oriData.replay_num1);
			}
			if (oriData.replay_ID2 > 0) {
				IDs.Add(oriData.replay_ID2);
				nums.Add(oriData.replay_num2);
			}
			SetReward(IDs, nums);

			if (realData.hasFinishedSpecial1 && realData.hasFinishedSpecial2) {
				SetStars(3);
			}
			else if (!realData.hasFinishedSpecial1 && !realData.hasFinishedSpecial2) {
				SetStars(1);
			}
			else {
				SetStars(2);
			}
			break;
		case MissionState.Finished:
			// Like the main routine, this checks both the main and the branch flags before it
			// offers replay.
			if(!GameDataSave.ReceivedCurMissionMain && !GameDataSave.ReceivedCurMissionBranch) {
				buttonReplay.gameObject.SetActiveRecursively(true);
			}
			else {
				buttonReplay.gameObject.SetActiveRecursively(false);
			}
			buttonGiveUp.gameObject.SetActiveRecursively(false);
			objectNew.gameObject.SetActiveRecursively(false);
			
			if (oriData.replay_ID1 >= 0) {
				IDs.Add(oriData.replay_ID1);
				nums.Add(oriData.replay_num1);
			}
			if (oriData.replay_ID2 >= 0) {
				IDs.Add(oriData.replay_ID2);
				nums.Add(oriData.replay_num2);
			}
			SetReward(IDs, nums);
			
			if (realData.hasFinishedSpecial1 && realData.hasFinishedSpecial2) {
				SetStars(3);
			}
			else if (!realData.hasFinishedSpecial1 && !realData.hasFinishedSpecial2) {
				SetStars(1);
			}
			else {
				SetStars(2);
			}
			break;
		}
	}
	
	/// <summary>
	/// Daily rows have no stars, replay, give-up or tracking. Instead they show either "claimed", a
	/// claim button or a progress bar.
	/// </summary>
	void SetDailyMissionState() {
		SetIconAndName(MissionState.Null);
		
		
		buttonReplay.gameObject.SetActiveRecursively(false);
		buttonGiveUp.gameObject.SetActiveRecursively(false);
		objectNew.gameObject.SetActiveRecursively(false);
		objectAllStarsItems.SetActiveRecursively(false);
		
		DailyMissionOriData oriData = DailyMissionLoader.GetDailyMissionOriData(missionID);
		DailyMissionRealtimeData realData = DailyMissionLoader.GetDailyMissionRealtimeData();
		
		
		// Finds where this mission sits in curMissionID so it can index hasReward. If missionID is
		// not listed, the index stays 0 and entry 0 is used.
		int indexForHasRewardArray = 0;
		for (int i = 0; i < realData.curMissionID.Count; ++i) {
			if (missionID == realData.curMissionID[i]) {
				indexForHasRewardArray = i;
				break;
			}
		}
		
		List<int> IDs = new List<int>();
		List<int> nums = new List<int>();
		
		// Gem is added before gold, so when both are present gem fills slot 1 and gold fills slot
		// 2. The fixed goods IDs are only used to look up each slot's icon.
		if (oriData.reward_gem > 0) {
			IDs.Add(16);
			nums.Add(oriData.reward_gem);
		}
		if (oriData.reward_gold > 0) {
			IDs.Add(15);
			nums.Add(oriData.reward_gold);
		}

		SetReward(IDs, nums);
		
		//如果已经领取了
		if (realData.hasReward[indexForHasRewardArray]) {
			lClaimed.gameObject.SetActiveRecursively(true);
			buttonClaim.gameObject.SetActiveRecursively(false);
			objectProgress.gameObject.SetActiveRecursively(false);
		}
		//如果没有领取，但是mission已经完成
		else if (DailyMissionLoader.IsDailyMissionFinished(missionID)) {
			lClaimed.gameObject.SetActiveRecursively(false);
			buttonClaim.gameObject.SetActiveRecursively(true);
			objectProgress.gameObject.SetActiveRecursively(false);
		}
		//如果mission还没完成，则显示进度条
		else {
			lClaimed.gameObject.SetActiveRecursively(false);
			buttonClaim.gameObject.SetActiveRecursively(false);
			objectProgress.gameObject.SetActiveRecursively(true);
			
			// Progress comes from static fields on DailyMissionLoader and is not computed from
			// missionID here.
			spriteProgress.fillAmount = DailyMissionLoader.progress;
			labelProgress.text = DailyMissionLoader.labelProgress;
		}
	}
	
	/// <summary>
	/// Only counts 0 to 3 are handled; any other count leaves every slot as it was. Slots are only
	/// hidden here and never shown again, so a slot that appears depends on the activation done in
	/// Show. Each icon name comes from the goods type of its ID.
	/// </summary>
	void SetReward(List<int> IDs, List<int> nums) {
		switch(IDs.Count) {
		case 0:
			objectRewardItem1.SetActiveRecursively(false);
			objectRewardItem2.SetActiveRecursively(false);
			objectRewardItem3.SetActiveRecursively(false);
			break;
		case 1:
			objectRewardItem2.SetActiveRecursively(false);
			objectRewardItem3.SetActiveRecursively(false);
			spriteRewardItem1.spriteName = MyString.GetDropItemUIName(GoodsLoader.GetGoodsOriData(IDs[0]).dropGoodsType);
			labelRewardItem1.text = nums[0].ToString();
			break;
		case 2:
			objectRewardItem3.SetActiveRecursively(false);
			spriteRewardItem1.spriteName = MyString.GetDropItemUIName(GoodsLoader.GetGoodsOriData(IDs[0]).dropGoodsType);
			labelRewardItem1.text = nums[0].ToString();
			spriteRewardItem2.spriteName = MyString.GetDropItemUIName(GoodsLoader.GetGoodsOriData(IDs[1]).dropGoodsType);
			labelRewardItem2.text = nums[1].ToString();
			break;
		case 3:
			spriteRewardItem1.spriteName = MyString.GetDropItemUIName(GoodsLoader.GetGoodsOriData(IDs[0]).dropGoodsType);
			labelRewardItem1.text = nums[0].ToString();
			spriteRewardItem2.spriteName = MyString.GetDropItemUIName(GoodsLoader.GetGoodsOriData(IDs[1]).dropGoodsType);
			labelRewardItem2.text = nums[1].ToString();
			spriteRewardItem3.spriteName = MyString.GetDropItemUIName(GoodsLoader.GetGoodsOriData(IDs[2]).dropGoodsType);
			labelRewardItem3.text = nums[2].ToString();
			break;
		}
	}
	
	/// <summary>
	/// Values outside 0 to 3 leave the stars as they were.
	/// </summary>
	void SetStars(int showNum) {
		switch(showNum) {
		case 0:
			spriteStarItem1Front.gameObject.SetActiveRecursively(false);
			spriteStarItem2Front.gameObject.SetActiveRecursively(false);
			spriteStarItem3Front.gameObject.SetActiveRecursively(false);
			break;
		case 1:
			spriteStarItem1Front.gameObject.SetActiveRecursively(true);
			spriteStarItem2Front.gameObject.SetActiveRecursively(false);
			spriteStarItem3Front.gameObject.SetActiveRecursively(false);
			break;
		case 2:
			spriteStarItem1Front.gameObject.SetActiveRecursively(true);
			spriteStarItem2Front.gameObject.SetActiveRecursively(true);
			spriteStarItem3Front.gameObject.SetActiveRecursively(false);
			break;
		case 3:
			spriteStarItem1Front.gameObject.SetActiveRecursively(true);
			spriteStarItem2Front.gameObject.SetActiveRecursively(true);
			spriteStarItem3Front.gameObject.SetActiveRecursively(true);
			break;
		}
	}
	
	void SetNewState() {
		// The recursive deactivate followed by setting active on objectNew alone leaves objectNew
		// on with its children off. The branches below then turn on at most one track object.
		objectNew.SetActiveRecursively(false);
		objectNew.active = true;
		// With no navigation and no mission in progress, a main row shows objectTrack when the
		// main mission is covered and otherwise objectTrackingNoButton, and other rows show
		// objectTrack. While navigating, the row being navigated shows objectTrackingNoButton if
		// it is a main mission and objectTracking otherwise, and every other row shows
		// objectTrack.
		if (!MissionCtrl.ShouldNavMission) {//不需要导航，则显示
			if (!MissionCtrl.IsInMission()) {//不在任务中，则显示
				if (missionType == MissionUnlockType.Main) {
					if (MissionCtrl.GetInstance().IsMissionMainBeCoverd()) {
						objectTrack.SetActiveRecursively(true);
					}
					else {
						objectTrackingNoButton.SetActiveRecursively(true);
					}
				}
				else {
					objectTrack.SetActiveRecursively(true);
				}
			}
		}
		else {
			if (missionType == MissionCtrl.NavMissionType && MissionCtrl.NavMissionID == missionID) {
				if (missionType == MissionUnlockType.Main) {
					objectTrackingNoButton.SetActiveRecursively(true);
				}
				else {
					objectTracking.SetActiveRecursively(true);
				}
			}
			else {
				objectTrack.SetActiveRecursively(true);
			}
		}
	}
	
	/// <summary>
	/// Only daily missions are handled. It pays gem and gold, refreshes the money display, and then
	/// marks the reward as received at the same index that SetDailyMissionState found. The claim
	/// button is only shown while hasReward is false, and the UpdateState that follows hides it
	/// again.
	/// </summary>
	void ClaimReward() {
		switch(missionType) {
		case MissionUnlockType.Daily:
			DailyMissionOriData oriData = DailyMissionLoader.GetDailyMissionOriData(missionID);
			DailyMissionRealtimeData realData = DailyMissionLoader.GetDailyMissionRealtimeData();
			
			
			int indexForHasRewardArray = 0;
			for (int i = 0; i < realData.curMissionID.Count; ++i) {
				if (missionID == realData.curMissionID[i]) {
					indexForHasRewardArray = i;
					break;
				}
			}
			
			if (oriData.reward_gem > 0) {
				GameDataSave.AddGem(oriData.reward_gem);
			}
			if (oriData.reward_gold > 0) {
				GameDataSave.AddGold(oriData.reward_gold);
			}
			UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
			realData.hasReward[indexForHasRewardArray] = true;
			break;
		}
	}
	
	/// <summary>
	/// These change isEnabled, so the buttons ignore clicks, but their visibility is left alone.
	/// </summary>
	public void EnableButtons() {
		buttonReplay.isEnabled = true;
		buttonClaim.isEnabled = true;
		buttonGiveUp.isEnabled = true;
		buttonTrack.isEnabled = true;
		buttonTrackCancel.isEnabled = true;
	}
	
	public void DisableButtons() {
		buttonReplay.isEnabled = false;
		buttonClaim.isEnabled = false;
		buttonGiveUp.isEnabled = false;
		buttonTrack.isEnabled = false;
		buttonTrackCancel.isEnabled = false;
	}
	
	void ButtonOnClicked(GameObject button) {
		if (button == buttonReplay.gameObject) {
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
			MissionCtrl.GetInstance().ReplayMission(missionType, missionID);
			
			// After starting the replay, the whole replay window is closed.
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_ReplayMission_Hide, null);
		}
		else if (button == buttonClaim.gameObject) {
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
			ClaimReward();
			UpdateState();
		}
		else if (button == buttonGiveUp.gameObject) {
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
			// Opens the give-up confirmation with ReplayMission as its caller. It passes the fixed
			// values Main and 0, not this row's missionType and missionID.
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MissionRelate_Show, new UIMissionRelatePara(MissionRelateWindows.MissionGiveUp, UIWindows.ReplayMission, MissionUnlockType.Main, 0));
		}
		else if (button == buttonTrack.gameObject) {
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
			MissionCtrl.GetInstance().TrackMission(missionType, missionID);
			
			UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MissionString.MissionAcceptPos, 4f);
		}
		else if (button == buttonTrackCancel.gameObject) {
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
			MissionCtrl.GetInstance().TrackMissionCancel();
			
			// Redraws through uiReplayMissionCreator rather than only this row.
			UI_Manage.GetInstance().uiReplayMissionCreator.UpdateState();
		}
	}
}
