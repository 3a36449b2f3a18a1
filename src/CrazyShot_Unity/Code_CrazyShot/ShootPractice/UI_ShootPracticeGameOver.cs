/*
 * Drives the results panel shown after a shooting game. Show requests a delayed full-screen ad,
 * pauses time and calls UpdateState, which credits the winnings and fills the labels. It then
 * enables the buttons and calls CheckMission to update the daily-mission, achievement and mission
 * counters. It may also schedule a small full-screen ad. Leave restores time and exits the
 * mini-game. Retry hides the panel, restores time and sends the parent back to the Ready2Enter
 * window.
 */
using UnityEngine;
using System.Collections;

//terminate - 终程，游戏结束
/////////////////////
///  射击练习界面
/////////////////////
public class UI_ShootPracticeGameOver : MonoBehaviour 
{
	public UI_AnimationCtrl uiAnimationCtrl;
	private UI_ShootPractice uiShootPractice;
	
	public UIButton buttonLeave;
	public UIButton buttonRetry;
	
	public UILabel lBetNum;
	public UISprite sBetType;
	
	public UILabel lWinNum;
	public UISprite sWinType;

	public UILabel lScore;
	
	private bool buttonEnable = true;	


	void Start () 
	{
		UIEventListener.Get(buttonLeave.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonRetry.gameObject).onClick = ButtonOnClicked;
	}
	
	void Update()
	{
		
		// This check runs before the buttonEnable test. Escape therefore closes a showing small
		// full-screen ad even while the buttons are disabled.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(AndroidUnityInteract.isFullScreenSmallShowing())
			{
				AndroidUnityInteract.hideFullScreenSmall();
			}
		}
		
		if(!buttonEnable)
		{
			return;
		}
	}
	
	public void Show(UI_ShootPractice _uiSP, UIWindows whichCallMe)
	{
		AdVedioCallBack.Instance.ShowDelayFullScreen("12");
		
		GameCtrl.SetTimeScale(0);
		
		uiShootPractice = _uiSP;
		gameObject.SetActiveRecursively(true);

		UpdateState();
		
		EnableButtons();
		
		CheckMission();
		
		// The counter is shared with UI_DartGameOver. Because the threshold is 1, every finished
		// game qualifies whenever CanShowFullScreen allows it.
		UI_DartGameOver.MiniGameFinishedTimesForAds ++;
		if(UI_DartGameOver.MiniGameFinishedTimesForAds >= 1 && AndroidUnityInteract.CanShowFullScreen())
		{
			StartCoroutine(WaitingToShowAds());
		}
	}
	public void Hide(bool enforce)
	{
		if(enforce)
		{
			AnimationOutFinished();
		}
		else
		{
			uiAnimationCtrl.Hide(false);
		}
	}
	public void AnimationOutFinished()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	public void EnableButtons()
	{
		buttonEnable = true;
		buttonLeave.isEnabled = true;
		buttonRetry.isEnabled = true;
	}
	public void DisableButtons()
	{
		buttonEnable = false;		
		buttonLeave.isEnabled = false;
		buttonRetry.isEnabled = false;
	}
	
	IEnumerator WaitingToShowAds()
	{
		// The wait uses real time because Show has set the time scale to 0, so scaled time would
		// not advance. The ad is shown after 0.1 real seconds and the counter is reset.
		float startTime = Time.realtimeSinceStartup;
		while(Time.realtimeSinceStartup - startTime < 0.1f)
		{
			yield return null;
		}
		
		UI_DartGameOver.MiniGameFinishedTimesForAds = 0;
		AndroidUnityInteract.showFullScreenSmall();
	}
	
	/////////////////////
	
	public void KeyEscapeClicked()
	{
		
	}

	/////回调
	private void ButtonOnClicked(GameObject button)
	{
		if(button == buttonLeave.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			
			GameCtrl.SetTimeScale(1);
			
			GameCtrl.GetInstance().SpGameOverLeave();
		}
		else if(button == buttonRetry.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			
			// Retry hides the panel with its animation first, then restores time, and then
			// switches the parent to the entry window.
			Hide(false);
			
			GameCtrl.SetTimeScale(1);
			
			uiShootPractice.SetCurrentWindow(ShootPracticeWindows.Ready2Enter, UIWindows.ShootPracticeUI);
		}
	}
	
	/////
	private void CheckMission()
	{
		++DailyMissionLoader.GetDailyMissionRealtimeData().hasPlayShootPractice;
		UI_Manage.GetInstance().uiPlayingUICreator.CheckButtonMissionScale();
		
		++AchievementLoader.GetAchievementRealtimeData().play_shoot_num;
		
		// The achievement counter goes up only when currentRound is greater than 10.
		if(ShootPracticeCtrl.currentRound > 10)
		{
			++AchievementLoader.GetAchievementRealtimeData().finish_shoot_in_10_round;
		}

		AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.shoot_game_result, ShootPracticeCtrl.currentRound);

		// The special mission data is updated only when a MissionCtrl exists. The guard below
		// additionally needs GameCtrl, because the message is addressed to GameCtrl's mission
		// entity.
		if(MissionCtrl.GetInstance() != null)
		{
			MissionCtrl.GetInstance().m_dMissionSpecialData.AddWinGoldNumber(ShootPracticeCtrl.winNumber);

			MissionCtrl.GetInstance().m_dMissionSpecialData.AddFinishRound(ShootPracticeCtrl.currentRound, true);
			MissionCtrl.GetInstance().m_dMissionSpecialData.SetMaxComboNum(ShootPracticeCtrl.maxComboNum);
		}
		
		if(GameCtrl.GetInstance() == null || MissionCtrl.GetInstance() == null)
		{
			return;
		}
		
		MissionCtrl.GetInstance().m_dMissionData.ShootPracticeCurrentRounds = ShootPracticeCtrl.currentRound;

		MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_MissionEntity.ID(),
																			FSMMessageType.Mission_SmallGameWin, MiniGameType.ShootPractice);
	}

	/////
	private void UpdateState()
	{
		// UpdateState credits the payout before it fills the labels. For a gold bet, the winnings
		// are first raised by the player's gold bonus: with winNumber 100 and moreGold 0.2,
		// winNumber becomes 100 + (int)20 = 120. This changes the static
		// ShootPracticeCtrl.winNumber, so the label shows the boosted amount. Gem wins get no
		// bonus.
		PriceType comboType = uiShootPractice.GetBetType();
		
		switch(comboType)
		{
		case PriceType.Gold:
			if(GameCtrl.GetInstance() != null)
			{
				float moreGold = GameCtrl.GetInstance().m_pCtrlPlayer.m_dMyCtrlPlayerData.m_dPropertyAdd.GetMoreGold;
				if(moreGold > float.Epsilon)
				{
					ShootPracticeCtrl.winNumber += (int)(moreGold * ShootPracticeCtrl.winNumber);
				}
			}
			GameDataSave.AddGold(ShootPracticeCtrl.winNumber);
			
			break;
		case PriceType.Gem:
			GameDataSave.AddGem(ShootPracticeCtrl.winNumber);
			break;
		}
		
		UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
		
		switch(uiShootPractice.GetBetType())
		{
		case PriceType.Gem:
			sBetType.spriteName = MyString.CommonGemName;
			sWinType.spriteName = MyString.CommonGemName;
			break;
		case PriceType.Gold:
			sBetType.spriteName = MyString.CommonGoldName;
			sWinType.spriteName = MyString.CommonGoldName;
			break;
		}
		
		lBetNum.text = ShootPracticeCtrl.betNumber.ToString();
		lWinNum.text = ShootPracticeCtrl.winNumber.ToString();

		lScore.text = ShootPracticeCtrl.CurScore.ToString();

		// A payout equal to the bet counts as a win, so 50 won on a 50 bet plays the win sound.
		if(ShootPracticeCtrl.winNumber >= ShootPracticeCtrl.betNumber)
		{
			AudioController.GetInstance().PlaySound(AudioName.win);
		}
		else
		{
			AudioController.GetInstance().PlaySound(AudioName.lose);
		}
	}
}
