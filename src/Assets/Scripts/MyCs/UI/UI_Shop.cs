/*
 * Runs the main shop screen. Show pauses the game, resets every sub-panel to hidden, wires the
 * shared coin/gem and back bar to CommonButtonClicked, and opens the requested tab in the
 * equipment list. Hide reverses this and fades out, after which AnimationOutFinished releases the
 * preview model texture and pentagon and deactivates the object. The caller window recorded from
 * ShopParam decides where the back button returns and which audio or tutorial state is restored.
 * While the shop is shown, Update polls ad readiness every 0.2 seconds and swaps the free-reward
 * button between its normal and grey sprites. SetTutorialStep raises chosen widgets above the rest
 * with temporary UIPanels and must be driven through its steps in order.
 */
using System;
using TeamUtility.IO;
using UnityEngine;

public class UI_Shop : MonoInstance<UI_Shop>, UIBase
{
    public UI_AnimationCtrl uiAnimationCtrl;

    public UIButton btUnityAds;
    public UIButton btVip;
    public UISprite sUnityAds;

    public UI_Shop_EquipmentList uiEquipmentList;
    public UI_Shop_Pentagon uiPentagon;
    public UI_Shop_ModelUI uiModelUI;

    public UI_Shop_Upgrade uiUpgrade;
    public UI_Shop_ClothesInfo uiClothesInfo;
    public UI_Shop_BoxInfo uiBoxInfo;
    public UI_Shop_BoxInfo_Get uiBoxGet;
    public UI_Shop_BoxOpen uiBoxOpen;
    public UI_Shop_WeaponLevelUp uiWeaponLevelUp;
    public UI_Shop_Supply uiSupply;
    public UI_Shop_HorseInfo uiHorseInfo;
    public UI_Shop_UnityAdsGet uiUnityAdsGet;
    public UI_Shop_KnifeInfo uiKnifeInfo;

    /// <summary>
    /// Window that opened the shop, taken from ShopParam in Show; the back button returns to it.
    /// </summary>
    private UIWindows whichCallMe;
    private ShopWindow window;
    /// <summary>
    /// Caller-specific data passed through ShopParam; only the mission-failed return path reads it,
    /// casting it to UIMissionRelatePara.
    /// </summary>
    private object extraParam;
    private bool hasSetScale = false;
    /// <summary>
    /// Set in Show only when the shop is opened from the map on the weapon tab after the tutorial
    /// has been played; false in every other case.
    /// </summary>
    public bool ShouldShowUprageWeapon = false;
	/// <summary>
	/// Paces Update's ad-readiness check; Show sets its period to 0.2 seconds.
	/// </summary>
	FlexibleRealTimeRegulator	m_tTimeRegular	= new FlexibleRealTimeRegulator();
    /// <summary>
    /// Scroll-view panel depth saved by the scroll-weapon tutorial step and restored by the
    /// click-back step.
    /// </summary>
    private int beferoDepth;
    /// <summary>
    /// Last readiness applied to the ad button, so the sprite is only rewritten when readiness
    /// changes.
    /// </summary>
    private bool isUnityAdsReady=false;


    /// <summary>
    /// Both buttons share one click handler, which tells them apart by GameObject.
    /// </summary>
    void Start ()
    {
        UIEventListener.Get(btUnityAds.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(btVip.gameObject).onClick = ButtonOnClicked;
    }
    void Update()
    {
		// When the period elapses the regulator is re-armed and readiness is checked again, so the
		// check runs once per period rather than every frame.
		if (m_tTimeRegular.IsTimeEnd())
		{
			m_tTimeRegular.ReEnableRegulator();
			UpdateUnityAdsButton();
		}
    }

    public void Show(object param)
    {
        // Game time is stopped while the shop is open; Hide restores it with RecoverTimeScale.
        GameCtrl.SetTimeScale(0f);

        // The scale is forced to one only on the first Show; later shows keep whatever scale the
        // object has.
        if (!hasSetScale)
        {
            transform.localScale = Vector3.one;
            hasSetScale = true;
        }

        gameObject.SetActiveRecursively(true);

        btUnityAds.gameObject.SetActiveRecursively(false);

        // Every sub-window is hidden first so one left open by a previous visit does not reappear.
        uiPentagon.Hide();
        uiModelUI.Hide();
        uiUpgrade.Hide(true);
        uiKnifeInfo.Hide();
        uiSupply.Hide();
        uiBoxInfo.Hide();
        uiBoxGet.Hide(true);
        uiBoxOpen.Hide();
        uiWeaponLevelUp.Hide();
        uiHorseInfo.Hide();
        uiUnityAdsGet.Hide(true);

        // The shared top bar shows the currency and back buttons, both routed to
        // CommonButtonClicked, and hides the blood counter while the shop is open.
        UI_Manage.GetInstance().uiCommon.Show(UICommonType.Coin_Gem, new UI_Common_BackMoneyBlood.ButtonClickLisener(CommonButtonClicked));
        UI_Manage.GetInstance().uiCommon.Show(UICommonType.Back, new UI_Common_BackMoneyBlood.ButtonClickLisener(CommonButtonClicked));
        UI_Manage.GetInstance().uiCommon.Hide(UICommonType.Blood);

        // The cast throws if param is not a ShopParam, so every caller must pass one.
        ShopParam myParam = (ShopParam)param;
        this.whichCallMe = myParam.whichCall;
        this.extraParam = myParam.extraParam;

        if (this.whichCallMe == UIWindows.UIMap && myParam.window == ShopWindow.Weapon && GameDataSave.HasPlayedTutorial)
        {
            ShouldShowUprageWeapon = true;
        }
        else
        {
            ShouldShowUprageWeapon = false;
        }

        // The requested tab is opened in the equipment list, which receives this shop instance.
        uiEquipmentList.Show(myParam.window, this);

        EnableButtons();

        // The end of the fade-in runs AnimationInFinished (limited offer check); the end of the
        // fade-out runs AnimationOutFinished (cleanup).
        uiAnimationCtrl.Show(UIAnimationType.Alpha, AnimationInFinished, AnimationOutFinished);
        // Readiness is forced to false and the button greyed, so the first poll 0.2 seconds later
        // turns it normal if an ad is available.
        this.m_tTimeRegular.ResetPeriodTime(0.2f);
        this.isUnityAdsReady = false;
        this.SetUnityAdsButtonState(false);
    }
    public void Hide(object param)
    {
        // Leaving the shop requests the second video icon and clears the first flag; with the flag
        // just set, ShowVideoIcon2 runs.
        Adunion4Unity.needVideoIcon2 = true;
        Adunion4Unity.needVideoIcon = false;
        if (Adunion4Unity.needVideoIcon2)
        {
            Adunion4Unity.Instance.ShowVideoIcon2();
        }
        else
        {
            Adunion4Unity.Instance.HiddenVideoIcon();
        }

        Debug.Log("+++ UI_Shop.Hide()");
        // Buttons are disabled before the fade-out so clicks are ignored while it plays.
        DisableButtons();

        UI_Manage.GetInstance().uiCommon.Hide(UICommonType.Coin_Gem);
        UI_Manage.GetInstance().uiCommon.Hide(UICommonType.Back);

        GameCtrl.RecoverTimeScale();

        // Deactivation happens later, in AnimationOutFinished.
        uiAnimationCtrl.Hide(false);
    }

    public void AnimationInFinished()
    {
        // The offer is held back until both the seven-day tutorial and the main tutorial have been
        // played; the two empty branches exist only to skip it.
        if (false == GameDataSave.HasPlayedSevenDailyTutorial)//判断一下，如果还没有玩过7Daily，不弹出LimitedOffer
        {
            
        }
        else if (GameDataSave.HasPlayedTutorial == false)
        {
            
        }
        else if (LimitedOfferLoader.CanShowSpecialOffer() && GameDataSave.LTO_ShowDay_InStore != MathfVec.GetNativeDayTime())//判断一下Shop的弹出LimitedOffer有没有显示过，如果没有显示过，弹出
        {
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_SpecialOffer_Show, UIWindows.Shop);
            // Stamping today's native day after showing the offer means the comparison above
            // rejects any further store offer that same day.
            GameDataSave.LTO_ShowDay_InStore = MathfVec.GetNativeDayTime();
        }
    }

    public void AnimationOutFinished()
    {
        // Clears the 3D preview model and frees its render texture and the weapon pentagon once
        // the fade-out has ended, then deactivates the shop.
        UI_Shop_Model.Instance.SetModelType(ShopModelType.Null);
        UI_Shop_Model.Instance.DestroyTexture();
        UI_Shop_GunPentagon.Instance.DestroyPentagon();

        gameObject.SetActiveRecursively(false);
    }
    
    public void EnableButtons()
    {
        // Re-applying the current equipment type refreshes the preview before the shared bar's,
        // the list's and the shop's own buttons are enabled.
        uiEquipmentList.SetModelType(uiEquipmentList.currentEquipType);

        UI_Manage.GetInstance().uiCommon.EnableButtons();
        uiEquipmentList.EnableButtons();
        btUnityAds.isEnabled  =  true;
        btVip.isEnabled  =  true;
        uiPentagon.EnableButtons();
    }
    public void DisableButtons()
    {
        btUnityAds.isEnabled  =  false;
        btVip.isEnabled  =  false;
        
        uiEquipmentList.DisableButtons();
        uiPentagon.DisableButtons();
    }

    /// <summary>
    /// Opens the upgrade panel for whichever item and UI slot the equipment list currently has
    /// selected.
    /// </summary>
    public void ShowUpgradeWindow()
    {
        uiUpgrade.Show(uiEquipmentList.GetCurItemID(), uiEquipmentList.GetCurItemUIindex());
    }

    void ButtonOnClicked(GameObject button)//Button响应
    {
        AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
        // A click while no ad is ready only plays the click sound; a finished ad calls
        // UnityAdsPlayedSuccessed.
        if(button == this.btUnityAds.gameObject)
        {
            if(AndroidUnityInteract.IsUnityAdsReady())
            {
                AndroidUnityInteract.ShowShopAds( this.UnityAdsPlayedSuccessed);    
            }
		}
		if(button == this.btVip.gameObject)
		{
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_VipWindow_Show);
		}
    }
    public void CommonButtonClicked(UICommonButtons button)
    {
        switch (button)
        {
            // Currency buttons open the store on the matching currency with the shop as caller;
            // the blood button switches the list to the supplies tab instead.
            case UICommonButtons.GemAdd:
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gem, UIWindows.Shop));
                
                break;
            case UICommonButtons.GoldAdd:
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gold, UIWindows.Shop));
                break;
            case UICommonButtons.BloodAdd:
                uiEquipmentList.SetEquipmentType(ShopWindow.Supplies, false);
                break;
            case UICommonButtons.Back:
                // The shop is hidden first, then the window recorded in whichCallMe is shown
                // again.
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Shop_Hide);

                switch (this.whichCallMe)
                {
                    case UIWindows.MainMenu:
                        UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MainMenu_Show);
                        break;
                    case UIWindows.PlayingUI:
                        // Returning to gameplay swaps the main music back to the environment sound
                        // and re-shows the in-game top bar.
                        AudioController.GetInstance().ClearMusic(AudioName.music_main);
                        AudioController.GetInstance().PlaySound(AudioName.env, 1f);
                        UI_Manage.GetInstance().uiPlayingUICreator.ShowUICommon();

                        // During the first tutorial, an unfinished store step is advanced by
                        // sending ClickedShopBack to the game controller's state machine; a
                        // finished one only restores the tutorial text.
                        if ((!GameDataSave.HasPlayedTutorial)&&GameCtrl.GetInstance()!=null)
                        {
                            if (GameDataSave.TutorialStoreFinshed == false)//还没播放完
                            {
                                MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().gameCtrlEntity.ID(), FSMMessageType.ClickedShopBack);
                            }
                            else//播放完毕了
                            {
                                UI_Manage.GetInstance().uiCommon.uiTutorial.RecoverWordsList();
                            }
                        }
                        break;
                    case UIWindows.MissionRelateUI_MissionFailed:
                        AudioController.GetInstance().ClearMusic(AudioName.music_main);
                        AudioController.GetInstance().PlaySound(AudioName.env, 1f);
                        if (UI_Manage.GetInstance().uiPlayingUICreator.IsShowing())
                        {
                            UI_Manage.GetInstance().uiPlayingUICreator.ShowUICommon();
                        }
                        // extraParam must be the UIMissionRelatePara given when the shop was
                        // opened from the failure screen; it is flagged so that screen knows the
                        // shop reopened it.
                        UIMissionRelatePara aParam = (UIMissionRelatePara)extraParam;
                        aParam.IsShopCallMe = true;
                        UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MissionRelate_Show, aParam);
                        break;
                    case UIWindows.UIDieRecover:
                        AudioController.GetInstance().ClearMusic(AudioName.music_main);
                        AudioController.GetInstance().PlaySound(AudioName.env, 1f);
                        if (UI_Manage.GetInstance().uiPlayingUICreator.IsShowing())
                        {
                            UI_Manage.GetInstance().uiPlayingUICreator.ShowUICommon();
                        }
                        // The recover screen is told that the shop is its caller.
                        UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_DiedRecover_Show, UIWindows.Shop);
                        break;
                    case UIWindows.UIMap:
                        UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Map_Show);
                        break;
                }
                break;
        }
    }

    public void SetTutorialStep(UIShopTutorialStep tutorialStep)
    {
        // Each step lifts a target above the other shop widgets by giving it its own UIPanel at
        // depth 22 (23 for the scroll view) and removes the panel added by the previous step, so
        // steps must arrive in the order WaitingClickWeapon, ScrollWeapon, WaitingClickBack,
        // Recover.
        switch (tutorialStep)
        {
            case UIShopTutorialStep.Step_WaitingClickWeapon://等待用户点击武器
                // The weapon tab button gets its own panel so it draws above the rest of the shop.
                UIPanel p = uiEquipmentList.objectButtonWeapon.AddComponent<UIPanel>();
                p.depth = 22;
                p.SetDirty();
                break;
            case UIShopTutorialStep.Step_ScrollWeapon://等待用户滑动武器
                //recover
                p= uiEquipmentList.objectButtonWeapon.GetComponent<UIPanel>();
                // Destroy takes effect at the end of the frame; the shop panel is marked dirty so
                // the button is redrawn under it again.
                Destroy(p);
                gameObject.GetComponent<UIPanel>().SetDirty();
                //add
                p = uiEquipmentList.gameObject.AddComponent<UIPanel>();
                p.depth = 22;
                p.SetDirty();
                p = uiEquipmentList.uiScrollView.gameObject.GetComponent<UIPanel>();
                // The original depth is kept so WaitingClickBack can put the scroll view back.
                beferoDepth = p.depth;
                p.depth = 23;
                p.SetDirty();
                uiEquipmentList.HideBuyForTutorial();
                // Toggling center-on-child off and on makes it re-centre after the panel changes.
                uiEquipmentList.uiCenterOnChild.enabled = false;
                uiEquipmentList.uiCenterOnChild.enabled = true;
                break;
            case UIShopTutorialStep.Step_WaitingClickBack://等待用户点击返回
                //Recover
                p = uiEquipmentList.gameObject.GetComponent<UIPanel>();
                Destroy(p);
                p = uiEquipmentList.uiScrollView.gameObject.GetComponent<UIPanel>();
                p.depth = beferoDepth;
                p.SetDirty();
                //add
                UIButton bt = UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.buttonBack;
                p = bt.gameObject.AddComponent<UIPanel>();
                p.depth = 22;
                p.SetDirty();
                // Deactivating and reactivating the back button makes its widgets pick up the
                // panel just added to it.
                bt.gameObject.SetActiveRecursively(false);
                bt.gameObject.SetActiveRecursively(true);
                UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.gameObject.GetComponent<UIPanel>().SetDirty();
                gameObject.GetComponent<UIPanel>().SetDirty();
                // Centering is left off while the player is asked to press back.
                uiEquipmentList.uiCenterOnChild.enabled = false;
                break;
            case UIShopTutorialStep.Step_Recover://恢复
                // Only the back button's panel remains from earlier steps; removing it and
                // refreshing the bar's panel returns the bar to normal drawing.
                p = UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.buttonBack.gameObject.GetComponent<UIPanel>();
                Destroy(p);
                UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.GetComponent<UIPanel>().SetDirty();
                break;
        }
    }

    private void UpdateUnityAdsButton()
    {
        // The sprite is rewritten only when the polled readiness differs from isUnityAdsReady.
        if (AndroidUnityInteract.IsUnityAdsReady())
        {
            if (!this.isUnityAdsReady)
            {
                this.SetUnityAdsButtonState(true);
            }
        }
        else
        {
            if (this.isUnityAdsReady)
            {
                this.SetUnityAdsButtonState(false);
            }
        }
    }

    private void SetUnityAdsButtonState(bool isReady)
    {
        // Stores the state and swaps the button's normal sprite and the separate sprite together,
        // so the two always match.
        isUnityAdsReady = isReady;
        if(isReady)
        {
	        this.btUnityAds.normalSprite = "UI_FREE";
	        this.sUnityAds.spriteName = "UI_FREE";
        }
        else
        {
	        this.btUnityAds.normalSprite = "UI_FREE_grey";
	        this.sUnityAds.spriteName = "UI_FREE_grey";
        }
    }

    public void UnityAdsPlayedSuccessed()
    {
        Debug.Log("+++ UI_Shop.UnityAdsPlayedSuccessed() : Void");
        // Greys the button after an ad; if the shop is still active the reward popup takes over,
        // otherwise 1000 gold is added and saved directly and the money display is refreshed.
        this.SetUnityAdsButtonState(false);
        if(this.gameObject.active)
        {
            this.uiUnityAdsGet.Show();
        }
        else
        {
            GameDataSave.AddGold( 1000);
            GameDataSave.SaveGold(GameDataSave.Gold);
            UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
        }
    }

    public void UpdateVipDefence()
    {
        // Lets other screens refresh the VIP defence number shown in the clothes info panel.
        this.uiClothesInfo.UpdateVipDefenceNum();
    }

   
}
