/*
 * Runs the mission acceptance dialog. Show stores the mission kind and ID, fills the texts and
 * reward slots, enables the buttons, plays the intro animation, sets the time scale to zero and
 * pushes an escape-key listener. Hide reverses this: it disables the buttons, restores the time
 * scale, pops the listener and plays the out animation, and AnimationOutFinished then deactivates
 * the object. Accept calls MissionCtrl.AcceptMission with the stored type and ID before hiding.
 * Show and Hide must be paired so the listener push and pop stay balanced.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_MissionAccept : MonoBehaviour {
	
	private UI_MissionRelate uiMissionRelate;
	public UI_AnimationCtrl uiAnimationCtrl;

	public UIButton buttonBack;
	public UIButton buttonAccept;

	public UILabel lMissionTitle;
	public UILabel lMissionName;
	public UILabel lMissionDescribe;
	
	public UILabel lMissionAccepted;

	public GameObject ExtraDescibe1;
	public GameObject ExtraDescibe2;
	public UILabel labelExtra1;
	public UILabel labelExtra2;

	private MissionUnlockType missionUnlockType;
	private int missionID;

	//奖励物品
	public List<UI_MissionRewardItem> rewardNormalItem = new List<UI_MissionRewardItem>();
	public List<UI_MissionRewardItem> rewardExtraItem = new List<UI_MissionRewardItem>();
	
	//button and key input stuff
	private bool buttonEnable = true;
	
	// Use this for initialization
	void Start () {
		// Both buttons share one handler, which tells them apart by the sender object.
		UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonAccept.gameObject).onClick = ButtonOnClicked;
	}
	
	void Update () {
		if(!buttonEnable) {
			return;
		}
	}
	
	public void Show(UI_MissionRelate uiParent, MissionUnlockType _missionType, int _missionID) {
		
		// The video icon is hidden while the dialog is open. Hide shows the second icon only if
		// needVideoIcon2 is set.
		Adunion4Unity.Instance.HiddenVideoIcon();
		Debug.Log("+++ UI_MissionAccept.Show()");
		uiMissionRelate = uiParent;
		missionUnlockType = _missionType;
		missionID = _missionID;
		
		// Activating the whole tree first re-enables any extra-description objects that an earlier
		// SetRewardItem deactivated, before UpdateMission decides on them again.
		gameObject.SetActiveRecursively(true);
		UpdateMission();
		
		EnableButtons();
		// AnimationOutFinished is registered here and deactivates the dialog when the out
		// animation started by Hide ends.
		uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);
		
		GameCtrl.SetTimeScale(0f);
		
		// attach listener to escape key input
		UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
	}

	public void Hide() {
		if(Adunion4Unity.needVideoIcon2) {
			Adunion4Unity.Instance.ShowVideoIcon2();
		}
		DisableButtons();
		
		GameCtrl.RecoverTimeScale();
		// detach listener to escape key input
		UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);

		// play animation
		uiAnimationCtrl.Hide(false);
	}
	
	public void AnimationOutFinished() {
		gameObject.SetActiveRecursively(false);
	}

	//根据玩家所选，更新任务文本
	public void UpdateMission()
	{	
		//判断是否已经领取，然后显示文本
		if(!GameDataSave.ReceivedCurMissionMain && !GameDataSave.ReceivedCurMissionBranch){
			
			// With no mission received yet, the accept button shows and the texts come from
			// MissionString entries indexed by the stored missionID, which must be within those
			// arrays. Unlock types other than Main and Branch leave the labels unchanged.
			buttonAccept.gameObject.SetActiveRecursively(true);
			lMissionAccepted.gameObject.SetActiveRecursively(false);
			
			switch(missionUnlockType){
			case MissionUnlockType.Main:
				lMissionTitle.text = "主线任务";
				lMissionName.text = MissionString.MissionMainTitle[missionID];
				lMissionDescribe.text = MissionString.MissionMainDescribe[missionID];
				break;

			case MissionUnlockType.Branch:
				lMissionTitle.text = "支线任务";
				lMissionName.text = MissionString.MissionBranchTitle[missionID];
				lMissionDescribe.text = MissionString.MissionBranchDescribe[missionID];
				break;
			}
		}
		else{
			// Once a mission has been received, the accept button is hidden and the texts describe
			// the received mission, with its ID bounds-checked against the loader counts. If both
			// kinds are received, the branch text is written last and wins. The title label is not
			// changed here.
			buttonAccept.gameObject.SetActiveRecursively(false);
			lMissionAccepted.gameObject.SetActiveRecursively(true);
			
			if(GameDataSave.ReceivedCurMissionMain && GameDataSave.MissionMainID >= 0 && 
			   GameDataSave.MissionMainID < MissionMainLoader.GetMissionKindIDs().Count){
				
				lMissionName.text = MissionString.MissionMainTitle[GameDataSave.MissionMainID];
				lMissionDescribe.text = MissionString.MissionMainDescribe[GameDataSave.MissionMainID];
			}
			if(GameDataSave.ReceivedCurMissionBranch)
				if(GameDataSave.MissionBranchID >= 0 && GameDataSave.MissionBranchID < MissionBranchLoader.GetMissionBranchKindIDs().Count){
					lMissionName.text = MissionString.MissionBranchTitle[GameDataSave.MissionBranchID];
					lMissionDescribe.text = MissionString.MissionBranchDescribe[GameDataSave.MissionBranchID];
				}
		}
		
		// Rewards always come from the stored missionID, even when the texts above describe a
		// received mission.
		SetRewardItem();
	}

	//设置奖励物品
	public void SetRewardItem()
	{
		// Parallel lists: an item ID and its count share the same index.
		List<int> normal_ItemID = new List<int>();
		List<int> normal_ItemNum = new List<int>();
		List<int> extra_ItemId = new List<int>();
		List<int> extra_ItemNum = new List<int>();

		switch(missionUnlockType){
		case MissionUnlockType.Main:
			MissionMainOriData missionMainOriData = MissionMainLoader.GetMissionOriData(missionID);
			MissionMainRealData missionMainRealData = MissionMainLoader.GetMissionMainRealData(missionID);
			// A finished mission offers up to two replay rewards, an unfinished one up to three
			// normal rewards. Negative IDs mark empty slots and are skipped.
			if(missionMainRealData.hasFinished){			//已经完成，显示重玩奖励
				if(missionMainOriData.replay_ID1 >= 0){
					normal_ItemID.Add(missionMainOriData.replay_ID1);
					normal_ItemNum.Add(missionMainOriData.replay_num1);
				}
				if(missionMainOriData.replay_ID2 >= 0){
					normal_ItemID.Add(missionMainOriData.replay_ID2);
					normal_ItemNum.Add(missionMainOriData.replay_num2);
				}
			}
			else{
				if(missionMainOriData.reward_ID1 >= 0){
					normal_ItemID.Add(missionMainOriData.reward_ID1);
					normal_ItemNum.Add(missionMainOriData.reward_num1);
				}
				if(missionMainOriData.reward_ID2 >= 0){
					normal_ItemID.Add(missionMainOriData.reward_ID2);
					normal_ItemNum.Add(missionMainOriData.reward_num2);
				}
				if(missionMainOriData.reward_ID3 >= 0){
					normal_ItemID.Add(missionMainOriData.reward_ID3);
					normal_ItemNum.Add(missionMainOriData.reward_num3);
				}				
			}
			// An extra reward is listed only when a special mission type is set and not yet
			// completed. Otherwise its description object is deactivated, and the label text is
			// set only when it is shown.
			if(missionMainOriData.specialMission01 != ExtraMissionType.None && !missionMainRealData.hasFinishedSpecial1){
				extra_ItemId.Add(missionMainOriData.special_ID1);
				extra_ItemNum.Add(missionMainOriData.special_num1);
				
				labelExtra1.text = MissionString.SpecialMissionMainDescibe1[missionID];
			}
			else{
				ExtraDescibe1.SetActiveRecursively(false);
			}
			if(missionMainOriData.specialMission02 != ExtraMissionType.None && !missionMainRealData.hasFinishedSpecial2){
				extra_ItemId.Add(missionMainOriData.special_ID2);
				extra_ItemNum.Add(missionMainOriData.special_num2);
				
				labelExtra2.text = MissionString.SpecialMissionMainDescibe2[missionID];
			}
			else{
				ExtraDescibe2.SetActiveRecursively(false);
			}			
			break;

		case MissionUnlockType.Branch:		//支线奖励
			MissionBranchOriData missionBranchOriData = MissionBranchLoader.GetMissionBranchOriData(missionID);
			MissionBranchRealData missionBranchRealData = MissionBranchLoader.GetMissionBranchRealData(missionID);
			if(missionBranchRealData.hasFinished){			//已经完成，显示重玩奖励
				if(missionBranchOriData.replay_ID1 >= 0){
					normal_ItemID.Add(missionBranchOriData.replay_ID1);
					normal_ItemNum.Add(missionBranchOriData.replay_num1);
				}
				if(missionBranchOriData.replay_ID2 >= 0){
					normal_ItemID.Add(missionBranchOriData.replay_ID2);
					normal_ItemNum.Add(missionBranchOriData.replay_num2);
				}
			}
			else{
				if(missionBranchOriData.reward_ID1 >= 0){
					normal_ItemID.Add(missionBranchOriData.reward_ID1);
					normal_ItemNum.Add(missionBranchOriData.reward_num1);
				}
				if(missionBranchOriData.reward_ID2 >= 0){
					normal_ItemID.Add(missionBranchOriData.reward_ID2);
					normal_ItemNum.Add(missionBranchOriData.reward_num2);
				}
				if(missionBranchOriData.reward_ID3 >= 0){
					normal_ItemID.Add(missionBranchOriData.reward_ID3);
					normal_ItemNum.Add(missionBranchOriData.reward_num3);
				}				
			}
			if(missionBranchOriData.specialMission01 != ExtraMissionType.None && !missionBranchRealData.hasFinishedSpecial1){
				extra_ItemId.Add(missionBranchOriData.special_ID1);
				extra_ItemNum.Add(missionBranchOriData.special_num1);
				
				labelExtra1.text = MissionString.SpecialMissionBranchDescibe1[missionID];
			}
			else{
				ExtraDescibe1.SetActiveRecursively(false);
			}
			if(missionBranchOriData.specialMission02 != ExtraMissionType.None && !missionBranchRealData.hasFinishedSpecial2){
				extra_ItemId.Add(missionBranchOriData.special_ID2);
				extra_ItemNum.Add(missionBranchOriData.special_num2);
				
				labelExtra2.text = MissionString.SpecialMissionBranchDescibe2[missionID];
			}
			else{
				ExtraDescibe2.SetActiveRecursively(false);
			}							
			break;
		}

		// Fills the slots in order and hides the rest, up to three. For example, two rewards show
		// slots 0 and 1 and hide slot 2. rewardNormalItem needs three entries and rewardExtraItem
		// two.
		for(int i = 0; i < normal_ItemID.Count; i++){
			rewardNormalItem[i].Show(GoodsLoader.GetGoodsOriData(normal_ItemID[i]).dropGoodsType, normal_ItemNum[i]);			
		}
		for(int i = normal_ItemID.Count; i < 3; i++){
			rewardNormalItem[i].Hide();
		}

		// The same fill-then-hide pattern for the two extra reward slots.
		for(int i = 0; i < extra_ItemId.Count; i++){
			rewardExtraItem[i].Show(GoodsLoader.GetGoodsOriData(extra_ItemId[i]).dropGoodsType, extra_ItemNum[i]);
		}		
		for(int i = extra_ItemId.Count; i < 2; i++){
			rewardExtraItem[i].Hide();
		}		
	}

	public void EnableButtons() 
	{
		buttonEnable = true;
		
		buttonBack.enabled= true;
		buttonAccept.enabled = true;
	}

	public void DisableButtons() 
	{
		buttonEnable = false;
		
		buttonBack.enabled = false;
		buttonAccept.enabled = false;
	}

	public void KeyEscapeClicked() 
	{
		// Escape acts as the back button only while that button's object is active and it passes
		// its isEnabled check.
		if(buttonBack.gameObject.active && buttonBack.isEnabled) {
			ButtonOnClicked(buttonBack.gameObject);
		}
	}
		
	private void ButtonOnClicked(GameObject button) 
	{
		// Back plays the close sound and hides. Accept plays the normal sound, hands the stored
		// type and ID to MissionCtrl, then hides.
		if(button == buttonBack.gameObject) {
			AudioController.GetInstance().PlaySound(AudioName.ui_button_close, 1f);
			
			Hide();
		}
		else if(button == buttonAccept.gameObject) {
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
			
			MissionCtrl.GetInstance().AcceptMission(missionUnlockType, missionID);
			Hide();
		}
	}
	
}
