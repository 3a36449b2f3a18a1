/*
 * Shows the result popup after a horse ride. Show pauses the game, pays out and fills the labels
 * in UpdateState, then updates missions and achievements in CheckMission, and plays the entry
 * animation. Both steps read the elapsed time from the UI_HorseRide passed to Show and the tier
 * thresholds from HorseRideCtrl.GetHorseGameOriData, and both rank the time the same way: gold,
 * silver, bronze or none. Leave restores the time scale and hands control to GameCtrl; Retry sends
 * the ride panel back to its ready window.
 */
using UnityEngine;
using System.Collections;

public class UI_HorseRideGameOver : MonoBehaviour
{
	public UIButton buttonLeave;
	public UIButton buttonRetry;
	
	public UILabel	lBetNum;
	public UISprite sBetType;
	
	public UILabel	lWinNum;
	public UISprite sWinType;
	
	public UILabel Title;
	public UILabel Describe1;
	public UILabel Describe2;
	
	
	public UI_AnimationCtrl	uiAnimationCtrl;

	private UI_HorseRide uiHorseRide;
	
	private bool buttonEnable = true;
	
	// Use this for initialization	
	void Start () 
	{
		UIEventListener.Get(buttonLeave.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonRetry.gameObject).onClick = ButtonOnClicked;
	}
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape only closes a full-screen ad that is currently showing; it does not press
			// either button.
			if (AndroidUnityInteract.isFullScreenSmallShowing())
			{
				AndroidUnityInteract.hideFullScreenSmall();
			}
		}
		if (!buttonEnable)
		{
			return;
		}
	}
	public void Show(UI_HorseRide _uiSP)
	{
		AdVedioCallBack.Instance.ShowDelayFullScreen("12");
		
		// The game stays paused while the popup is open; both button handlers set the time scale
		// back to 1.
		GameCtrl.SetTimeScale(0.0f);
		uiHorseRide = _uiSP;
		gameObject.SetActiveRecursively(true);
		EnableButtons();
		
		// UpdateState must run before CheckMission: it adds the gold bonus to
		// HorseRideCtrl.winNumber, and CheckMission then passes that boosted value to
		// AddWinGoldNumber.
		UpdateState();
		CheckMission();
		
		uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);
		
		// The counter is shared with UI_DartGameOver and is set back to 0 by WaitingToShowAds once
		// the ad is requested.
		UI_DartGameOver.MiniGameFinishedTimesForAds++;
		if (UI_DartGameOver.MiniGameFinishedTimesForAds >= 1)
		{
			if (AndroidUnityInteract.CanShowFullScreen())
			{
				StartCoroutine(WaitingToShowAds());
			}
		}
	}
	public void Hide(bool enforce)
	{
		if (enforce)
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
		// The wait is measured in real time since startup, so it still ends while the game's time
		// scale is 0 as set in Show.
		float startTime = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup - startTime < 0.1f)
		{
			yield return null;
		}
		UI_DartGameOver.MiniGameFinishedTimesForAds = 0;
		AndroidUnityInteract.showFullScreenSmall();
	}
	
	public void KeyEscapeClicked ()			{			}
	private void ButtonOnClicked(GameObject button)
	{
		if (button == buttonLeave.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1.0f);
			GameCtrl.SetTimeScale(1.0f);
			GameCtrl.GetInstance().HrGameOverLeave();
		}
		else if (button == buttonRetry.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1.0f);
			// Retry keeps the ride session: the ride panel returns to its Ready2Enter window, this
			// popup animates out, and time resumes.
			uiHorseRide.SetCurrentWindow(HorseRideWindows.Ready2Enter, UIWindows.HorseRideUI);
			Hide(false);
			GameCtrl.SetTimeScale(1.0f);
		}
	}

	void CheckMission()
	{
		// A given-up ride counts toward neither the daily ride count nor the ride achievement.
		if (!HorseRideCtrl.GiveUp)
		{
			DailyMissionLoader.GetDailyMissionRealtimeData().hasPlayRide++;
			UI_Manage.GetInstance().uiPlayingUICreator.CheckButtonMissionScale();
			AchievementLoader.GetAchievementRealtimeData().play_ride_num++;
		}
		
		if (!HorseRideCtrl.GiveUp && GameCtrl.GetInstance() != null && MissionCtrl.GetInstance() != null)
		{
			RideGameOriData rideGameOriData = HorseRideCtrl.GetHorseGameOriData();
			float costTime = uiHorseRide.GetCostTime();
			if (rideGameOriData != null)
			{
				// Ranks run from 1 (gold) to 4 (none), using strict comparisons, so a time equal
				// to a threshold falls to the next tier. For example, gold 30, silver 45, bronze
				// 60 and a cost time of 50 give rank 3. Only a gold result bumps a per-scene gold
				// achievement, and only for these three scenes.
				if (costTime < rideGameOriData.gold_time)
				{
					MissionCtrl.GetInstance().m_dMissionData.HorseRideWinSilver = 1;
					switch (GameSceneCtrl.GetCurrentScene())
					{
						case GameScenes.NoviceVillage:
							AchievementLoader.GetAchievementRealtimeData().get_nv_ride_gold++;
							break;
						case GameScenes.Mine:
							AchievementLoader.GetAchievementRealtimeData().get_mine_ride_gold++;
							break;
						case GameScenes.Canyon:
							AchievementLoader.GetAchievementRealtimeData().get_canyon_ride_gold++;
							break;
					}
				}
				else if (costTime < rideGameOriData.silver_time)
				{
					MissionCtrl.GetInstance().m_dMissionData.HorseRideWinSilver = 2;
				}
				else if (costTime < rideGameOriData.bronze_time)
				{
					MissionCtrl.GetInstance().m_dMissionData.HorseRideWinSilver = 3;
				}
				else
				{
					MissionCtrl.GetInstance().m_dMissionData.HorseRideWinSilver = 4;
				}
				// The rank and the win amount are recorded before the mission entity is told the
				// mini game was won; the message is sent for every rank, including 4.
				MissionCtrl.GetInstance().m_dMissionSpecialData.SetWinRanking(MissionCtrl.GetInstance().m_dMissionData.HorseRideWinSilver);
				MissionCtrl.GetInstance().m_dMissionSpecialData.AddWinGoldNumber(HorseRideCtrl.winNumber);
				// dispatch mission completed
				MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_MissionEntity.ID(), FSMMessageType.Mission_SmallGameWin,
				                                       MiniGameType.HorseRide);
				
				// Reports the rank with a per-scene event type; scenes other than these three
				// report nothing.
				switch (GameSceneCtrl.GetCurrentScene())
				{
				case GameScenes.NoviceVillage:
					AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.ride_gamea_result, 
					                   MissionCtrl.GetInstance().m_dMissionData.HorseRideWinSilver);
					break;
				case GameScenes.Canyon:
					AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.ride_gameb_result, 
					                   MissionCtrl.GetInstance().m_dMissionData.HorseRideWinSilver);
					break;
				case GameScenes.Mine:
					AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.ride_gamec_result, 
					                   MissionCtrl.GetInstance().m_dMissionData.HorseRideWinSilver);
					break;
				}
			}
		}
	}

	private void UpdateState()
	{
		RideGameOriData rideGameOriData = HorseRideCtrl.GetHorseGameOriData();
		
		float costTime = uiHorseRide.GetCostTime();
		
		// Without ride data, the title and description labels keep whatever text they had, but the
		// payout below still runs.
		if (rideGameOriData != null)
		{
			if (!HorseRideCtrl.GiveUp)
			{
				if (costTime < rideGameOriData.gold_time)
				{
					Title.text = "你赢了！";
					Describe1.text = "哇！你获得了金牌！";
					Describe2.text = string.Empty;
				}
				else if (costTime < rideGameOriData.silver_time)
				{
					Title.text = "你赢了！";
					Describe1.text = "干得漂亮！你获得了银牌！";
					Describe2.text = string.Empty;
				}
				else if (costTime < rideGameOriData.bronze_time)
				{
					Title.text = "你赢了！";
					Describe1.text = "你获得了铜牌！";
					Describe2.text = "你还可以更快，不是吗？";
				}
				else
				{
					Title.text = "你输了！";
					Describe1.text = "你没有在规定时间内完成骑行！";
					Describe2.text = "抓住你的马，再试一次！";
				}
			}
			else
			{
				Title.text = "你输了！";
				Describe1.text = "你放弃了比赛！";
				Describe2.text = string.Empty;
			}
		}
		PriceType priceType = UI_Manage.GetInstance().uiHorseRideCreator.GetBetType();
		switch (priceType)
		{
		case PriceType.Gold :
			if (GameCtrl.GetInstance() != null)
			{
				// Only gold winnings get the player's gold bonus. For example, GetMoreGold 0.2 and
				// winNumber 100 give 100 + (int)(0.2 * 100) = 120. The sum overwrites
				// HorseRideCtrl.winNumber, so the label, the sound check and CheckMission all see
				// 120.
				float addGain = GameCtrl.GetInstance().m_pCtrlPlayer.m_dMyCtrlPlayerData.m_dPropertyAdd.GetMoreGold;
				if (addGain  > float.Epsilon)
				{
					HorseRideCtrl.winNumber += (int)(addGain * (float)HorseRideCtrl.winNumber);
				}
			}
			GameDataSave.AddGold(HorseRideCtrl.winNumber);
			break;
		case PriceType.Gem :
			GameDataSave.AddGem(HorseRideCtrl.winNumber);
			break;
		}
		UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
		
		priceType = uiHorseRide.GetBetType();
		switch (priceType)
		{
		case PriceType.Gem :
			sBetType.spriteName = MyString.CommonGemName;
			sWinType.spriteName = MyString.CommonGemName;
			break;
		case PriceType.Gold :
			sBetType.spriteName = MyString.CommonGoldName;
			sWinType.spriteName = MyString.CommonGoldName;
			break;
		}
		
		lBetNum.text = HorseRideCtrl.betNumber.ToString();
		lWinNum.text = HorseRideCtrl.winNumber.ToString();
		
		// The comparison uses the amount after the bonus, so the bonus can turn a result below the
		// bet into a win sound.
		if(HorseRideCtrl.winNumber >= HorseRideCtrl.betNumber)
		{
			AudioController.GetInstance().PlaySound(AudioName.win, 1.0f);
			
		}
		else
		{
			AudioController.GetInstance().PlaySound(AudioName.lose, 1.0f);
		}
	}
}
