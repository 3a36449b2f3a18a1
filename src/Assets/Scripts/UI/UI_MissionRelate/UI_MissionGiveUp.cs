/*
 * Runs the give-up confirmation window with retry, give-up and back buttons. Show pauses game time
 * and registers Escape as back, and Hide undoes both. Retry, give-up and ad-skip are routed by
 * whichCallMe: when opened from MissionRelateUI they go through uiMissionRelateCreator, otherwise
 * they go straight to MissionCtrl. Kill-all missions hide the retry button and centre the give-up
 * button.
 */
using UnityEngine;

public class UI_MissionGiveUp : MonoInstance<UI_MissionGiveUp>,UIBase
{
	public UI_AnimationCtrl uiAnimationCtrl;
	private UI_MissionRelate uiMissionRelate;
	private UIWindows whichCallMe;
	
	public UIButton buttonRetry;
	public UIButton buttonGiveUp;
	public UIButton buttonBack;
	
	/// <summary>
	/// Never assigned in this class, so ButtonOnClicked checks it for null before comparing.
	/// </summary>
	UIButton buttonSkip;
	
	void Start()
	{
		UIEventListener.Get(buttonRetry.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonGiveUp.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
		
		buttonGiveUp.GetComponentInChildren<UILabel>().text = "放弃";
		buttonRetry.GetComponentInChildren<UILabel>().text = "重试";
	}
	
	public void Show(UI_MissionRelate uiParent,UIWindows _whichCallMe)
	{
		uiMissionRelate=uiParent;
		whichCallMe=_whichCallMe;
		gameObject.SetActiveRecursively(true);
		
		// Show activates the whole object first, so a retry button hidden by an earlier kill-all
		// mission is visible again before UpdateMission decides.
		UpdateMission();
		
		EnableButtons();
		
		// There is no open-finished callback; AnimationOutFinished deactivates the object after
		// Hide's animation.
		uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);
		
		GameCtrl.SetTimeScale(0);
		
		// Paired with the pop in Hide, just as SetTimeScale(0) is paired with RecoverTimeScale.
		UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
		
		AssetsManager.printObject(gameObject);
	}
	
	public void Hide()
	{
		DisableButtons();
		
		GameCtrl.RecoverTimeScale();
		
		UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
		uiAnimationCtrl.Hide(false);
	}
	
	public void AnimationOutFinished()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	public void EnableButtons()
	{
		buttonRetry.isEnabled=true;
		buttonGiveUp.isEnabled=true;
		buttonBack.isEnabled=true;
	}
	
	public void DisableButtons()
	{
		buttonRetry.isEnabled=false;
		buttonGiveUp.isEnabled=false;
		buttonBack.isEnabled=false;
	}
	
	public void KeyEscapeClicked()
	{
		// Escape acts as the back button only while that button is visible and enabled, so it is
		// ignored once Hide has disabled the buttons.
		if(buttonBack.gameObject.active && buttonBack.isEnabled)
		{
			ButtonOnClicked(buttonBack.gameObject);
		}
	}
	
	void ButtonOnClicked(GameObject button)
	{
		if(buttonSkip!=null  && button==buttonSkip.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			
			if (AndroidUnityInteract.IsUnityAdsReady())
			{
				AndroidUnityInteract.ShowUnityAds(UnityAdsPlayedSuccessed);
			}
		}
		else if (button==buttonRetry.gameObject)
		{
			// Requests a delayed full-screen ad before retrying.
			AdVedioCallBack.Instance.ShowDelayFullScreen("19");
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			// From MissionRelateUI the retry goes through uiMissionRelateCreator; from any other
			// caller, MissionCtrl retries directly.
			if(whichCallMe!=UIWindows.MissionRelateUI)
				MissionCtrl.GetInstance().RetryMission();
			else 
				UI_Manage.GetInstance().uiMissionRelateCreator.RetryMission();
			Hide();
		}
		else if (button==buttonGiveUp.gameObject)
		{
			AdVedioCallBack.Instance.ShowDelayFullScreen("18");
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			// Logs the give-up against the main mission if one was received, otherwise against the
			// branch mission.
			if(GameDataSave.ReceivedCurMissionMain)
			{
				AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.main_quest_giveup,GameDataSave.MissionMainID);
			}
			else
			{
				AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.side_quest_giveup,GameDataSave.MissionBranchID);
			}
			
			// Outside MissionRelateUI, the mission is cleared, the next one prepared and the
			// replay window refreshed here. From MissionRelateUI, uiMissionRelateCreator handles
			// it instead.
			if(whichCallMe!=UIWindows.MissionRelateUI)
			{
				MissionCtrl.GetInstance().MissionFailedClear();
				MissionCtrl.GetInstance().InitNextMission();
				UI_Manage.GetInstance().uiReplayMissionCreator.UpdateState();
			}
			else 
				UI_Manage.GetInstance().uiMissionRelateCreator.GiveUpMission();
			Hide();
		}
		else if (button==buttonBack.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_close);
			Hide();
		}
	}
	
	void UpdateMission()
	{
		// Kill-all missions hide retry and centre give-up at x 0; any other mission puts give-up
		// at x 80.
		if(MissionCtrl.GetInstance() != null && MissionCtrl.GetInstance().IsInMissionKillAllPeople())
		{
			buttonRetry.gameObject.SetActiveRecursively(false);
			
			Vector3 buttonPos=buttonGiveUp.transform.localPosition;
			buttonPos.x=0;
			buttonGiveUp.transform.localPosition=buttonPos;
		}
		else 
		{
			Vector3 buttonPos=buttonGiveUp.transform.localPosition;
			buttonPos.x=80;
			buttonGiveUp.transform.localPosition=buttonPos;
		}
	}
	
	public void UnityAdsPlayedSuccessed()
	{
		// After a successful skip ad, the mission is skipped through the same caller-based routing
		// as retry.
		if(whichCallMe!=UIWindows.MissionRelateUI)
		{
			MissionCtrl.GetInstance().SkipMission();
		}
		else 
		{
			UI_Manage.GetInstance().uiMissionRelateCreator.SkipMission();
		}
		Hide();
	}
}
