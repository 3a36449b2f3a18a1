/*
 * Drives the mission description panel on the playing HUD, which slides in, stays for a six-unit
 * timer, then slides out, and has a button to toggle it by hand. Show refreshes the labels from
 * GameDataSave and MissionString. It then plays the slide-in if the description changed since the
 * previous step, or parks the panel at its hidden start. The UI_AnimationCtrl callbacks, the
 * Update timer and button clicks move curButtonState between Showing, Moving and Hiding.
 */
using UnityEngine;

public class UI_PlayingUI_MissionDescribe : MonoBehaviour
{
	/// <summary>
	/// Moving marks a slide in progress; clicks in that state are ignored until an animation
	/// callback settles the state.
	/// </summary>
	enum MissionButtonState : int
	{
		Showing = 0,
		Moving,
		Hiding
	}
	
	public UI_PlayingUI uiPlayingUI;
	public UIButton buttonMissionShow;
	public UISprite spriteIn;
	public UISprite spriteOut;
	public UI_AnimationCtrl uiAnimationCtrl;
	public UILabel lMissionDescribe;
	public UILabel lMissionSpecial1;
	public UILabel lMissionSpecial2;
	public UILabel lMissionName;

	MissionButtonState curButtonState;
	/// <summary>
	/// Times the display after the slide-in finishes; it is disabled whenever the panel is parked
	/// or auto-hidden.
	/// </summary>
	FlexibleTimeRegulator m_tTimeRegulator = new FlexibleTimeRegulator();
	
	void Start()
	{
		UIEventListener.Get(buttonMissionShow.gameObject).onClick = ButtonOnClicked;
	}

	public void Show()
	{
		Debug.Log("+++ UI_PlayingUI_MissionDescribe.Show()");
		
		UpdateState();

		uiAnimationCtrl.gameObject.SetActiveRecursively(true);

		if (this.ShouldPlayOutAni())
		{
			uiAnimationCtrl.Show(UIAnimationType.Position, AnimationInFinished, AnimationOutFinished);
			curButtonState = MissionButtonState.Showing;
		}
		else
		{
			// When the text matches the previous step there is no slide: the panel is placed at
			// the tween's start position and treated as already slid out.
			m_tTimeRegulator.DisableRegulator();
			uiAnimationCtrl.transform.localPosition = uiAnimationCtrl.TweenPosition.from;
			AnimationOutFinished();
		}
		
		EnableButtons();

		// Resets the toggle icons to the in-state pair; AnimationInFinished swaps them once the
		// panel has slid in.
		spriteOut.gameObject.SetActiveRecursively(false);
		spriteIn.gameObject.SetActiveRecursively(true);
	}
	void Update()
	{
		if (m_tTimeRegulator.IsTimeEnd())
		{
			// Disabled at once so the auto-hide fires once per display rather than on every later
			// frame.
			m_tTimeRegulator.DisableRegulator();
			
			if (curButtonState == MissionButtonState.Showing)
			{
				uiAnimationCtrl.Hide(false);
				curButtonState = MissionButtonState.Moving;
			}
		}
	}
	public void EnableButtons()
	{
		buttonMissionShow.isEnabled = true;
	}
	public void DisableButtons()
	{
		buttonMissionShow.isEnabled = false;
	}
	public void AnimationInFinished()
	{
		curButtonState = MissionButtonState.Showing;
		// Starts the 6-unit display timer that Update checks.
		m_tTimeRegulator.ResetPeriodTime(6f);

		spriteOut.gameObject.SetActiveRecursively(true);
		spriteIn.gameObject.SetActiveRecursively(false);
	}
	public void AnimationOutFinished()
	{
		curButtonState = MissionButtonState.Hiding;		

		spriteOut.gameObject.SetActiveRecursively(false);
		spriteIn.gameObject.SetActiveRecursively(true);
	}

	void ButtonOnClicked(GameObject button)
	{
		if (button == buttonMissionShow.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1.0f);	
			
			switch (curButtonState)
			{
			case MissionButtonState.Showing:
				uiAnimationCtrl.Hide(false);
				curButtonState = MissionButtonState.Moving;
				break;
				
			case MissionButtonState.Hiding:
				uiAnimationCtrl.gameObject.SetActiveRecursively(true);
				uiAnimationCtrl.Show(UIAnimationType.Position, AnimationInFinished, AnimationOutFinished);
				curButtonState = MissionButtonState.Moving;
				break;
			}
		}
	}
	
	void UpdateState()
	{
		// Outside a mission, the description and both special labels are blanked, while the
		// mission name label keeps its last text.
		if (MissionCtrl.IsInMission() == false)
		{
			lMissionDescribe.text = string.Empty;
			lMissionSpecial1.text = string.Empty;
			lMissionSpecial2.text = string.Empty;
			
			return;
		}
		
		MissionUnlockType missionType;
		int missionID;
		
		// The main mission is shown when the current main one has been received, otherwise the
		// branch mission; the ID then indexes the special-description arrays.
		if (GameDataSave.ReceivedCurMissionMain)
		{
			missionType = MissionUnlockType.Main;
			missionID = GameDataSave.MissionMainID;
		}
		else
		{
			missionType = MissionUnlockType.Branch;
			missionID = GameDataSave.MissionBranchID;
		}
		
		switch (missionType)
		{
		case MissionUnlockType.Main:
			lMissionName.text = "主线任务";
			lMissionDescribe.text = MissionString.GetLittleMissionMainDescribe(missionID, GameDataSave.MissionTypeCurrentIndex);
			lMissionSpecial1.text = MissionString.SpecialMissionMainDescibe1[missionID];
			lMissionSpecial2.text = MissionString.SpecialMissionMainDescibe2[missionID];
			break;
			
		case MissionUnlockType.Branch:
			lMissionName.text = "支线任务";
			lMissionDescribe.text = MissionString.GetLittleMissionBranchDescribe(missionID, GameDataSave.MissionTypeCurrentIndex);
			lMissionSpecial1.text = MissionString.SpecialMissionBranchDescibe1[missionID];
			lMissionSpecial2.text = MissionString.SpecialMissionBranchDescibe2[missionID];
			break;
		}
	}
	
	/// <summary>
	/// Returns true when the current step's description differs from the previous step's. For
	/// example, with MissionTypeCurrentIndex 3 the texts for steps 3 and 2 are compared, and if
	/// they are equal Show skips the slide.
	/// </summary>
	public bool ShouldPlayOutAni()
	{
		MissionUnlockType missionType = MissionUnlockType.Main;
		int missionID = 0;
		
		if (GameDataSave.ReceivedCurMissionMain)
		{
			missionType = MissionUnlockType.Main;
			missionID = GameDataSave.MissionMainID;
		}
		else
		{
			missionType = MissionUnlockType.Branch;
			missionID = GameDataSave.MissionBranchID;
		}
		
		switch (missionType)
		{
		case MissionUnlockType.Main:
			string strCurrentMissionMain = MissionString.GetLittleMissionMainDescribe(missionID, GameDataSave.MissionTypeCurrentIndex);
			string strPreMissionMain = MissionString.GetLittleMissionMainDescribe(missionID, GameDataSave.MissionTypeCurrentIndex - 1);
			return !strCurrentMissionMain.Equals(strPreMissionMain);
			
		case MissionUnlockType.Branch:
			string strCurrentMissionBranch = MissionString.GetLittleMissionBranchDescribe(missionID, GameDataSave.MissionTypeCurrentIndex);
			string strPreMissionBranch = MissionString.GetLittleMissionBranchDescribe(missionID, GameDataSave.MissionTypeCurrentIndex - 1);
			return !strCurrentMissionBranch.Equals(strPreMissionBranch);
			
		default:
			return true;
		}
	}
	
	public void HideForce()
	{
		// Deactivates the whole panel at once, with no animation and no change to curButtonState.
		gameObject.SetActiveRecursively(false);
	}
}
