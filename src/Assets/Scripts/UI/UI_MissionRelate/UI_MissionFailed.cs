/*
 * Runs the mission-failed dialog. Show copies the caller's parameters, writes the current main or
 * branch mission into the title and extra-objective rows, picks the retry-only or retry-and-revive
 * layout, pauses game time and registers an Escape handler. Once the open animation ends,
 * AnimationInFinished may show a full-screen ad, a special offer or a tutorial, driven by a static
 * failure counter that cycles through three steps. Clicks lead to retry, the shop, the give-up
 * window, a free or paid revival, or a rewarded ad whose success callback revives the player. The
 * retry, revival, skip, give-up and store paths call Hide, which undoes Show's pause and Escape
 * registration.
 */
using UnityEngine;

public class UI_MissionFailed : MonoInstance<UI_MissionFailed>,UIBase
{
	public UI_AnimationCtrl uiAnimationCtrl;
	private UI_MissionRelate uiMissionRelate;
	
	public UIButton buttonRetry;
	public UIButton buttonContinue;
	public UIButton buttonGiveUp;
	public UIButton buttonRetry2;
	public UIButton buttonStore;
	public UILabel lMissionName;
	public GameObject objectRetry;
	public GameObject objectRetryContinue;
	
	public UIButton btUnityAds;            //视屏广告后的复活图标
	public UISprite sUnityAds;             //视屏广告后的复活背景图
	public GameObject ExtraDescibe1;       //额外说明1
	public GameObject ExtraDescibe2;       //额外说明2
	public UISprite spriteExtra1;          //额外说明1的前缀
	public UISprite spriteExtra2;          //额外说明2的前缀
	public UILabel labelExtra1;            //额外说明1
	public UILabel labelExtra2;			   //额外说明2
	
	public GameObject objectCost;
	public UISprite spriteCost;
	public UILabel labelCost;
	
	/// <summary>
	/// Revival cost. Show resets it to 5 and sets it to 0 when a free revival is available, and the
	/// click handlers treat 0 or less as free.
	/// </summary>
	private int price = 5;
	private PriceType priceType;
	
	public GameObject objectFreeContinue;
	public UILabel lFreeTimes;
	
	/// <summary>
	/// Polls ad readiness: Show sets a 0.2-second period, and Update re-arms the regulator each
	/// time that period ends.
	/// </summary>
	private FlexibleRealTimeRegulator _tTimeRegular = new FlexibleRealTimeRegulator();
	
	private bool buttonEnable = true;
	
	/// <summary>
	/// Show resets the scale to one only on its first call.
	/// </summary>
	private bool hasSetScale = false;
	private UIMissionRelatePara uiMissionRelPara;
	
	/// <summary>
	/// Static, so the count persists across openings of the dialog. AnimationInFinished steps it
	/// through 1, 2 and 3, and resets it to 0 at 3 or above.
	/// </summary>
	public static int MissionFailedTimesForAds = 0;
	/// <summary>
	/// Start values that no failure matches, because UpdateMission only sets Main or Branch. The
	/// first counted failure therefore always starts sameMissionFailedNum at 1.
	/// </summary>
	private MissionUnlockType lastMissionType = MissionUnlockType.Daily;
	private int lastMissionID = -1;
	/// <summary>
	/// Counts consecutive failures of the same branch mission. A main mission or a different ID
	/// restarts it at 1.
	/// </summary>
	private int sameMissionFailedNum = 0;
	private MissionUnlockType missionType;
	private int missionID;
	
	/// <summary>
	/// Gates every post-animation ad and tutorial in AnimationInFinished.
	/// </summary>
	public bool showAd;
	
	/// <summary>
	/// All the buttons share ButtonOnClicked, which tells them apart by GameObject. The continue
	/// button's first label is enlarged and relabelled, and the button is also stored as fuhuo, the
	/// reference that revival clicks are matched against.
	/// </summary>
	void Start()
	{
		UIEventListener.Get(buttonRetry.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonRetry2.gameObject).onClick=ButtonOnClicked;
		UIEventListener.Get(buttonContinue.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonGiveUp.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonStore.gameObject).onClick = ButtonOnClicked;	
		UIEventListener.Get(btUnityAds.gameObject).onClick = ButtonOnClicked;
		
		buttonContinue.GetComponentsInChildren<UILabel>(true)[0].gameObject.transform.localScale = new Vector3(1.2f,1.2f);
		UITool.setText(buttonContinue.GetComponentsInChildren<UILabel>(true)[0],"复活");
		fuhuo=buttonContinue;
	}
	void Update()
	{
		// Whenever the period set in Show elapses, this re-arms the regulator and refreshes the ad
		// button sprite.
		if (_tTimeRegular.IsTimeEnd())
		{
			_tTimeRegular.ReEnableRegulator();
			UpdateUnityAdsButton();
		}
	}
	
	public void Show(UI_MissionRelate uiParent, MissionRelateWindows window, UIMissionRelatePara para)
	{
		uiMissionRelate=uiParent;
		
		// Copies the parameters, so later changes by the caller do not reach this dialog.
		// UpdateMission and AnimationInFinished read IsShopCallMe from this copy.
		uiMissionRelPara = new UIMissionRelatePara(para);
		
		if(!hasSetScale)
		{
			transform.localScale = Vector3.one;
			hasSetScale = true;
		}
		
		gameObject.SetActiveRecursively(true);
		
		// Reset on every show so that a free revival from an earlier opening does not carry over.
		// The RetryContinue branch may then set it to 0.
		price = 5;
		
		// Must run after uiMissionRelPara is assigned, because it reads IsShopCallMe.
		UpdateMission();
		
		//按钮看是补枪还是战斗失败
		if(window==MissionRelateWindows.MissionFailed_Retry)
		{
			objectRetryContinue.SetActiveRecursively(false);
		}
		else if(window==MissionRelateWindows.MissionFailed_RetryContinue)
		{
			objectRetry.SetActiveRecursively(false);
			//根据免费次数的不同
			bool showFree = false;
			
			// Daily free revivals granted by player bonuses. Zero or less falls through to the
			// paid layout with price 5.
			int freeAll = GameCtrl.GetInstance().m_pCtrlPlayer.m_dMyCtrlPlayerData.m_dPropertyAdd.FreeContinueTimes;
			if(freeAll>0)
			{	
				//如果是新的一天
				if(GameDataSave.FreeRevivalDayTime!=MathfVec.GetNativeDayTime())
				{
					// A new day resets today's usage, so the full allowance is free again; for
					// example, with an allowance of 2 the label then reads x2.
					GameDataSave.FreeRevivalDayTime=MathfVec.GetNativeDayTime();
					GameDataSave.FreeRevivalTimesToday = 0;
					showFree = true;
				}
				//还有免费次数
				else if(GameDataSave.FreeRevivalTimesToday<freeAll)
				{					
					showFree = true;
				}
			}
			
			if(showFree)
			{	
				objectFreeContinue.SetActiveRecursively(true);
				objectCost.SetActiveRecursively(false);
				
				// Shows the free revivals remaining today; for example, an allowance of 3 with 1
				// used shows x2.
				lFreeTimes.text = "x"+(freeAll-GameDataSave.FreeRevivalTimesToday).ToString();
				
				// Zero sends the revival click down the free path, which counts a use and restores
				// half health.
				price = 0;
			}
			else
			{
				objectFreeContinue.SetActiveRecursively(false);
				objectCost.SetActiveRecursively(true);
				
				price = 5;
			}
		}
		
		EnableButtons();
		
		uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, AnimationInFinished, AnimationOutFinished);
		
		// Pauses gameplay while the dialog is open; Hide undoes this through RecoverTimeScale.
		GameCtrl.SetTimeScale(0);
		
		// Paired with the pop in Hide, so every Show followed by Hide leaves the Escape listener
		// stack as it was.
		UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
		
		// Starts the ad-readiness polling that Update performs.
		_tTimeRegular.ResetPeriodTime(0.2f);
		
		//UnityAds按钮初始化
		isUnityAdsReady = false;
		// The flag is cleared first so the button starts greyed. UpdateUnityAdsButton then swaps
		// the sprite only when readiness changes.
		SetUnityAdsButtonState(false);
		
		
		//UnityAds
		btUnityAds.gameObject.SetActiveRecursively(false);
		// The ad button and the cost label and sprite stay hidden whichever layout was chosen
		// above.
		labelCost.gameObject.SetActiveRecursively(false);
		spriteCost.gameObject.SetActiveRecursively(false);
	}
	
	public void Hide()
	{
		// Ends either of the two failure tutorials if it is the current step.
		if (UI_Manage.GetInstance().uiCommon.uiTutorial.GetCurStep() == TutorialStep.MissionFailedCloseGiveUp || UI_Manage.GetInstance().uiCommon.uiTutorial.GetCurStep()==TutorialStep.MissionFailedBuyWeapon)
		{
			CloseTutorial();
        }
			
		// Buttons are disabled at once, before the close animation finishes, so clicks made during
		// it are ignored.
		DisableButtons();

		GameCtrl.RecoverTimeScale();
		
		UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
		// AnimationOutFinished deactivates the object once this animation completes.
		uiAnimationCtrl.Hide(false);
	}
	public void AnimationInFinished()
	{	
		// Runs when the open animation completes. Nothing happens unless showAd is set and a
		// full-screen ad can be shown, and shop-launched challenges return here before any counter
		// changes.
		if(showAd && AndroidUnityInteract.CanShowFullScreen())
		{
			if(uiMissionRelPara!=null&&uiMissionRelPara.IsShopCallMe)//从商店挑战关卡游戏失败后不需要出现广告
				return;
            
			// Counted before the five-failure check, so a tutorial shown there still advances the
			// ad cycle.
			MissionFailedTimesForAds++;
			// Only branch missions accumulate: failing branch mission 7 repeatedly gives 1, 2, 3
			// and so on. A main mission, or a different ID, records the new mission and restarts
			// the count at 1.
			if(lastMissionType==missionType && (missionType==MissionUnlockType.Branch) && lastMissionID==missionID)
			{
				sameMissionFailedNum ++;
			}
			else
			{
				lastMissionType = missionType;
				lastMissionID = missionID;
				sameMissionFailedNum = 1;
			}
			
			// On the fifth straight failure of one branch mission, this shows the close-give-up
			// tutorial once (HasPlayedCloseGiveUp is saved) and skips the ad. The count then
			// restarts at 0.
			if (sameMissionFailedNum >= 5 && GameDataSave.HasPlayedTutorial && !GameDataSave.HasPlayedCloseGiveUp&& !uiMissionRelPara.IsShopCallMe )//玩家在同一关卡的一小段时间内失败五次,对于开启广告选项中的每次退出均不需要显示 
			{
				sameMissionFailedNum = 0;
				Debug.Log("****************TutorialStep.MissionFailedCloseGiveUp");
				GameDataSave.HasPlayedCloseGiveUp = true;
				UI_Manage.GetInstance().uiCommon.uiTutorial.SetTutorialShow(TutorialStep.MissionFailedCloseGiveUp);

				return;
			}

			if (uiMissionRelPara != null && !uiMissionRelPara.IsShopCallMe)
			{
                // Failure 1 shows a small full-screen ad. Failure 2 shows a special offer when one
                // is available. Failure 3 shows the buy-weapon tutorial or an ad, then resets the
                // counter. A higher count is reached when the tutorial return above skipped case
                // 3's reset; it also resets the counter and shows an ad.
                switch (MissionFailedTimesForAds)
				{
				case 1:
					AndroidUnityInteract.showFullScreenSmall();
					Debug.Log("****************1AndroidUnityInteract.showFullScreenSmall()");
					break;
				case 2://显示限时游戏
					if (LimitedOfferLoader.CanShowSpecialOffer())
					{
                        UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_SpecialOffer_Show, UIWindows.MissionRelateUI);
						Debug.Log("****************LimitedOfferLoader.CanShowSpecialOffer()");
                    }
                    else
					{
						AndroidUnityInteract.showFullScreenSmall();
						Debug.Log("****************2AndroidUnityInteract.showFullScreenSmall()");
					}
					break;
				case 3:
					// Offers the buy-weapon tutorial only once, only after the main tutorial, only
					// with at least 10000 gold, and only when GunLoader reports no qualifying
					// weapon bought.
					if (GameDataSave.HasPlayedTutorial && !GameDataSave.HasPlayedBuyWeapon && GameDataSave.Gold >= 10000 && !GunLoader.HasBuyedGoodWeapon(10000, 100))
					{
						GameDataSave.HasPlayedBuyWeapon = true;
						UI_Manage.GetInstance().uiCommon.uiTutorial.SetTutorialShow(TutorialStep.MissionFailedBuyWeapon);
						Debug.Log("****************TutorialStep.MissionFailedBuyWeapon");
					}
					else
					{
						AndroidUnityInteract.showFullScreenSmall();
						Debug.Log("****************3AndroidUnityInteract.showFullScreenSmall()");
					}
					MissionFailedTimesForAds = 0;
					break;
				default:
					MissionFailedTimesForAds = 0;
					AndroidUnityInteract.showFullScreenSmall();
					Debug.Log("****************4AndroidUnityInteract.showFullScreenSmall()");
					break;
				}
			}
		}
	}
	
	public void AnimationOutFinished()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	public void EnableButtons()
	{
		buttonEnable = true;
		
		buttonRetry.isEnabled=true;
		buttonRetry2.isEnabled=true;
		buttonContinue.isEnabled=true;
		buttonGiveUp.isEnabled=true;
		buttonStore.isEnabled=true;
		btUnityAds.isEnabled=true;
	}
	
	public void DisableButtons()
	{
		buttonEnable = false;
		
		buttonRetry.isEnabled=false;
		buttonRetry2.isEnabled=false;
		buttonContinue.isEnabled=false;
		buttonGiveUp.isEnabled=false;
		buttonStore.isEnabled=false;
		btUnityAds.isEnabled=false;
	}
	
	/// <summary>
	/// Escape never closes this dialog. It only dismisses a small full-screen ad that is showing
	/// and ends the failure tutorials.
	/// </summary>
	public void KeyEscapeClicked()
	{
		if(AndroidUnityInteract.isFullScreenSmallShowing())
		{
			AndroidUnityInteract.hideFullScreenSmall();
		}
		
		if (UI_Manage.GetInstance().uiCommon.uiTutorial.GetCurStep() == TutorialStep.MissionFailedCloseGiveUp || UI_Manage.GetInstance().uiCommon.uiTutorial.GetCurStep()==TutorialStep.MissionFailedBuyWeapon)
		{
			CloseTutorial();
        }
		
	}
	
	/// <summary>
	/// Any click first ends an active failure tutorial, then acts on the button that was clicked.
	/// </summary>
	void ButtonOnClicked(GameObject button)
	{
		if (UI_Manage.GetInstance().uiCommon.uiTutorial.GetCurStep() == TutorialStep.MissionFailedCloseGiveUp || UI_Manage.GetInstance().uiCommon.uiTutorial.GetCurStep()==TutorialStep.MissionFailedBuyWeapon)
		{
			CloseTutorial();
		}
        // Clears the env music and plays the main theme, closes this dialog, then opens the weapon
        // shop. The shop receives this window as the return target along with the copied
        // parameters.
        if (button == buttonStore.gameObject)
        {
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			AudioController.GetInstance().ClearMusic(AudioName.env);
			AudioController.GetInstance().PlaySound(AudioName.music_main);
            Hide();
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Shop_Show, new ShopParam(ShopWindow.Weapon, UIWindows.MissionRelateUI_MissionFailed,uiMissionRelPara));
		}
		else if (button == buttonRetry.gameObject || button==buttonRetry2.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			RetryMission();		
		}
		else  if (button == fuhuo.gameObject)
		{
			// fuhuo is buttonContinue, set in Start, so revival clicks land here. With price 0, a
			// free use is counted and ContinueMission(true) restores half health. Otherwise a
			// rewarded ad plays if it is ready, and nothing happens if it is not.
			if (price <= 0)
            {
                GameDataSave.FreeRevivalTimesToday++;
                ContinueMission(true);
            }
            else
			{
				AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
				//直接展示广告
                if(AndroidUnityInteract.IsUnityAdsReady())
                {
                  AndroidUnityInteract.ShowRecoverAds(UnityAdsPlayedSuccessed);
                }
			}
			
		}
		else if(button == buttonContinue.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			if (price <= 0)
            {
                 GameDataSave.FreeRevivalTimesToday++;
            }
			ContinueMission(false);	
		}
		else if (button == buttonGiveUp.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_close);
			// Switches the parent to the give-up window instead of giving up directly.
			uiMissionRelate.SetCurrentWindow(MissionRelateWindows.MissionGiveUp, UIWindows.MissionRelateUI);
		}
		else if(button == btUnityAds.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			// The ad plays only when ready; on success, UnityAdsPlayedSuccessed revives the player
			// at half health.
			if(AndroidUnityInteract.IsUnityAdsReady())
			{	
				AndroidUnityInteract.ShowUnityAds(UnityAdsPlayedSuccessed);
			}
		}
	}
	
	public void RetryMission()
	{
		// Resets the mission first. Hide then restores the time scale, and the player controller
		// is told that recovery succeeded.
		MissionCtrl.GetInstance().RetryMission();
		Hide();
		MessageDispatcher.Instance.DispatchMsg(0, GameCtrl.GetInstance().m_pCtrlPlayer.ID(), FSMMessageType.MyCtrl_RecoverSuccess);	
	}
	
	public void ContinueMission(bool IsFree)
	{
		//不是免费复活就付费扣钱
		if(!IsFree)
		{
			// Paid revival. With too little gem or gold, the store opens and the method returns,
			// leaving this dialog open and health unchanged. Otherwise the price is deducted and
			// health is filled to max.
			if(priceType==PriceType.Gem)
			{
				if(GameDataSave.Gem<price)
				{
					UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gem, UIWindows.MissionRelateUI));
					return;
				}
				else
				{
					GameDataSave.AddGem(-price);
				}
			}
			else if(priceType==PriceType.Gold)
			{
				if(GameDataSave.Gold<price)
				{
					UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gold, UIWindows.MissionRelateUI));
					return;
				}
				GameDataSave.AddGold(-price);
			}
			MyPlayerRealtimeData rData=MyPlayerLoader.GetMyPlayerRealtimeData();
			rData.current_blood = rData.max_blood;
		}
		else
		{
			
			// Free revival restores half of max health using integer division; for example, a max
			// of 101 gives 50.
			int blood = MyPlayerLoader.GetMyPlayerRealtimeData().max_blood / 2;
			MyPlayerLoader.GetMyPlayerRealtimeData().current_blood = blood;
		}
		
		// The HUD refresh, recovery message and Hide run for both the free and the paid path.
		UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateBlood();
		UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
		
		MessageDispatcher.Instance.DispatchMsg(0, GameCtrl.GetInstance().m_pCtrlPlayer.ID(), FSMMessageType.MyCtrl_RecoverSuccess);
		Hide();
	}
	
	public void GiveUpMission()
	{
		// Clears the failed mission and prepares the next one before health is adjusted.
		MissionCtrl.GetInstance().MissionFailedClear();
		MissionCtrl.GetInstance().InitNextMission();
		
		//放弃之后主角血量至少为10
		MyPlayerRealtimeData rData=MyPlayerLoader.GetMyPlayerRealtimeData();
		// Keeps at least 10 health after giving up: 0 becomes 10, while 35 stays 35.
		rData.current_blood=Mathf.Max(10,rData.current_blood);
		UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateBlood();
		UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
		
		MessageDispatcher.Instance.DispatchMsg(0, GameCtrl.GetInstance().m_pCtrlPlayer.ID(), FSMMessageType.MyCtrl_RecoverSuccess);
		Hide();
	}
	
	void UpdateMission()
	{
		// The lose sound is skipped for shop-launched challenges.
		if(!uiMissionRelPara.IsShopCallMe)
			AudioController.GetInstance().PlaySound(AudioName.lose);
		// A received main mission takes precedence; otherwise the current branch mission is used.
		// Its ID indexes the title and description tables and is logged as a loss.
		if(GameDataSave.ReceivedCurMissionMain)
		{
			missionType=MissionUnlockType.Main;
			missionID=GameDataSave.MissionMainID;
			lMissionName.text=MissionString.MissionMainTitle[missionID];
			AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.main_quest_lose,missionID);
		}
		else
		{
			missionType=MissionUnlockType.Branch;
			missionID=GameDataSave.MissionBranchID;
			lMissionName.text=MissionString.MissionBranchTitle[missionID];
			AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.side_quest_lose,missionID);
		}

		//任务的额外信息
		
		switch(missionType)
		{
			case MissionUnlockType.Main:
				//特殊任务1
				MissionMainOriData tDataMain = MissionMainLoader.GetMissionOriData(missionID);
				MissionMainRealData tDataRealMain = MissionMainLoader.GetMissionMainRealData(missionID);
				// A specialMission01 of 0 means there is no first extra objective. Otherwise it
				// shows as finished if it is already saved as done, or if CheckSpecialFinished
				// reports it met now.
				if (tDataMain.specialMission01!=0)//有特殊任务1
				{		
					if (tDataRealMain.hasFinishedSpecial1 || MissionCtrl.GetInstance().CheckSpecialFinished(tDataMain.specialMission01, tDataMain.special_01_para))//是否完成这一个完成条件
					{
						spriteExtra1.spriteName = MyString.SpecMisFinishedUIname;
					}
					else
					{
						spriteExtra1.spriteName = MyString.SpecMisNoHaveUIname;
					}	
				}
				else
				{
					spriteExtra1.spriteName = MyString.SpecMisNoHaveUIname;
				}
				//特殊任务2
				if (tDataMain.specialMission02 != 0)//有特殊任务2
				{		
					// The second extra objective follows the same rule, using specialMission02 and
					// hasFinishedSpecial2.
					if (tDataRealMain.hasFinishedSpecial2 || MissionCtrl.GetInstance().CheckSpecialFinished(tDataMain.specialMission02, tDataMain.special_02_para))//是否完成这一个完成条件
					{
						spriteExtra2.spriteName = MyString.SpecMisFinishedUIname;
					}
					else
					{
						spriteExtra2.spriteName = MyString.SpecMisNoHaveUIname;
					}	
				}
				else 
				{
					spriteExtra2.spriteName = MyString.SpecMisNoHaveUIname;
				}
				labelExtra1.text = MissionString.SpecialMissionMainDescibe1[missionID];
				labelExtra2.text = MissionString.SpecialMissionMainDescibe2[missionID];
				break;
			case MissionUnlockType.Branch:
				//特殊任务1
				MissionBranchOriData tDataBranch = MissionBranchLoader.GetMissionBranchOriData(missionID);
				MissionBranchRealData tDataRealBranch = MissionBranchLoader.GetMissionBranchRealData(missionID);
				// Branch missions follow the same rules as main missions, using their own loaders
				// and description tables.
				if (tDataBranch.specialMission01!=0)//有特殊任务1
				{	
					if (tDataRealBranch.hasFinishedSpecial1 || MissionCtrl.GetInstance().CheckSpecialFinished(tDataBranch.specialMission01, tDataBranch.special_01_para))//是否完成这一个完成条件
					{
						spriteExtra1.spriteName = MyString.SpecMisFinishedUIname;
					}
					else
					{
						spriteExtra1.spriteName = MyString.SpecMisNoHaveUIname;
					}	
				}
				else 
				{
					spriteExtra1.spriteName = MyString.SpecMisNoHaveUIname;
				}
				//特殊任务2
				if (tDataBranch.specialMission02 != 0)//有特殊任务2
				{		
					if (tDataRealBranch.hasFinishedSpecial2 || MissionCtrl.GetInstance().CheckSpecialFinished(tDataBranch.specialMission02, tDataBranch.special_02_para))//是否完成这一个完成条件
					{
						spriteExtra2.spriteName = MyString.SpecMisFinishedUIname;
					}
					else
					{
						spriteExtra2.spriteName = MyString.SpecMisNoHaveUIname;
					}	
				}
				else 
				{
					spriteExtra2.spriteName = MyString.SpecMisNoHaveUIname;
				}
				labelExtra1.text = MissionString.SpecialMissionBranchDescibe1[missionID];
				labelExtra2.text = MissionString.SpecialMissionBranchDescibe2[missionID];
				break;
		}
	}
	
    /// <summary>
    /// Holds the last state applied to the ad button, so SetUnityAdsButtonState runs only when
    /// readiness changes.
    /// </summary>
    bool isUnityAdsReady = false;	
	void UpdateUnityAdsButton()
	{
		if(AndroidUnityInteract.IsUnityAdsReady())
		{
			if(!isUnityAdsReady)
				SetUnityAdsButtonState(true);
		}
		else 
		{
			if(isUnityAdsReady)
				SetUnityAdsButtonState(false);
		}
	}
	
	void SetUnityAdsButtonState(bool isReady)
	{
		isUnityAdsReady = isReady;
		// When ready, both the button and its background get the active sprite; otherwise both are
		// greyed.
		if(isReady)
		{
			btUnityAds.normalSprite = "BT_shangDian";
			sUnityAds.spriteName = "BT_shangDian";
		}
		else 
		{
			btUnityAds.normalSprite = "UI_FREE_greybackground";
			sUnityAds.spriteName = "UI_FREE_greybackground";
		}
	}
	
	public void UnityAdsPlayedSuccessed()
	{
		SetUnityAdsButtonState(false);
		// Does nothing while the dialog is inactive, so a callback received after it closed
		// neither restores health nor calls Hide again.
		if(gameObject.active)
		{
			// Ad revival restores half of max health, the same as a free revival, without
			// charging.
			MyPlayerLoader.GetMyPlayerRealtimeData().current_blood = MyPlayerLoader.GetMyPlayerRealtimeData().max_blood / 2;
				
			UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateBlood();
			UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
				
			MessageDispatcher.Instance.DispatchMsg(0, GameCtrl.GetInstance().m_pCtrlPlayer.ID(), FSMMessageType.MyCtrl_RecoverSuccess);
			Hide();
		}
	}
	private void CloseTutorial()
	{
		// Sets the tutorial step to FinishedAll, which is how the two failure tutorials are ended.
		UI_Manage.GetInstance().uiCommon.uiTutorial.SetTutorialShow(TutorialStep.FinishedAll);
	}
	
	
	/// <summary>
	/// Skips the mission, closes the dialog and signals recovery, in the same order as
	/// RetryMission.
	/// </summary>
	public void SkipMission()
	{
		MissionCtrl.GetInstance().SkipMission();
		Hide();
		MessageDispatcher.Instance.DispatchMsg(0, GameCtrl.GetInstance().m_pCtrlPlayer.ID(), FSMMessageType.MyCtrl_RecoverSuccess);
	}
    /// <summary>
    /// Assigned in Start to buttonContinue; ButtonOnClicked matches revival clicks against it.
    /// </summary>
    private UIButton fuhuo;
}
