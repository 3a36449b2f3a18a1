/*
 * Shows the death window that lets the player revive, retreat to the bar or visit the shop, and
 * manages the ads around it. Show pauses time and reads the caller from param. UpdateSate then
 * decides whether a free revival is left today and sets the price, and Show starts a 0.2 second
 * period that Update uses to refresh the ad button's sprite. A revival ends in ContinueGame, which
 * restores half health and notifies the player controller; ad success callbacks reach it through
 * UnityAdsPlayedSuccessed. UI_DiedRecover_Creator finds or builds the window under its own object
 * and forwards show, hide and button calls to the shared instance.
 */
using UnityEngine;

public class UI_DiedRecover : MonoInstance<UI_DiedRecover>, UIBase
{
    public UI_AnimationCtrl uiAnimationCtrl;

    public UIButton buttonRest;
    public UIButton buttonContinue;
    public UIButton buttonStore;

    public UILabel LabelDescribe1;
    public UILabel LabelDescribe2;

    public GameObject objectMoneyCost;
    public UISprite spriteMoney;
    public UILabel labelMoney;

    public GameObject objectFree;
    public UILabel lFreeTime;

    public UIButton btUnityAds;
    public UISprite sUnityAds;

    PriceType priceType;
    UIWindows whichCallMe;

    /// <summary>
    /// Static, so the count of full-screen ads carries over between showings of this window.
    /// WaitingShowAds uses it to space out the special offer.
    /// </summary>
    static int HasShowFullScreenTimes;

    bool isUnityAdsReady;
    UIButton buttonFuhuo;

    public bool showAd;

    /// <summary>
    /// 5 for a paid revival, or 0 when UpdateSate finds a free revival left.
    /// </summary>
    int price = 5;

    FlexibleRealTimeRegulator m_tTimeRegular = new FlexibleRealTimeRegulator();

    void Start()
    {
        UIEventListener.Get(buttonRest.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonContinue.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonStore.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(btUnityAds.gameObject).onClick = ButtonOnClicked;
        // Enlarges the continue button's label and sets its text.
        buttonContinue.GetComponentInChildren<UILabel>().gameObject.transform.localScale = new Vector3(1.2f, 1.2f);
        UITool.setText(buttonContinue, "复活");
        // buttonFuhuo is the same button object as buttonContinue. ButtonOnClicked compares
        // against buttonFuhuo before buttonContinue.
        buttonFuhuo = buttonContinue;
    }

    void Update()
    {
        // Each time the period ends, the timer is re-armed and ad readiness is checked again, once
        // per period set in Show.
        if (m_tTimeRegular.IsTimeEnd())
        {
            m_tTimeRegular.ReEnableRegulator();
            UpdateUnityAdsButton();
        }
    }

    public void EnableButtons()
    {
        buttonRest.isEnabled = true;
        buttonContinue.isEnabled = true;
        buttonStore.isEnabled = true;
        btUnityAds.isEnabled = true;
    }

    public void DisableButtons()
    {
        buttonRest.isEnabled = false;
        buttonContinue.isEnabled = false;
        buttonStore.isEnabled = false;
        btUnityAds.isEnabled = false;
    }

    public void Show(object param)
    {
        AdVedioCallBack.Instance.ShowDelayFullScreen("26");
        // param must box a UIWindows value or its int; a null param throws here.
        whichCallMe = (UIWindows)(int)param;
        GameCtrl.SetTimeScale(0);
        gameObject.SetActiveRecursively(true);

        EnableButtons();
        UpdateSate();

        // WaitingShowAds and AnimationOutFinished are passed to the animation controller here.
        uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, WaitingShowAds, AnimationOutFinished);

        UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);

        m_tTimeRegular.ResetPeriodTime(0.2f);
        // The ad button starts grey and hidden, as do the money label and icon. The polling in
        // Update changes the sprite once an ad is ready.
        isUnityAdsReady = false;
        SetUnityAdsButtonState(false);
        btUnityAds.gameObject.SetActiveRecursively(false);
        labelMoney.gameObject.SetActiveRecursively(false);
        spriteMoney.gameObject.SetActiveRecursively(false);
    }

    public void KeyEscapeClicked()
    {
        // Escape only closes a small full-screen ad if one is showing; it never closes this
        // window.
        if (AndroidUnityInteract.isFullScreenSmallShowing())
        {
            AndroidUnityInteract.hideFullScreenSmall();
        }
    }

    public void WaitingShowAds()
    {
        // Skipped when showAd is off or when the shop opened this window. It is also skipped
        // during a mission or when no full-screen ad can be shown.
        if (!showAd || whichCallMe == UIWindows.Shop)
        {
            return;
        }
        if (!MissionCtrl.IsInMission() && AndroidUnityInteract.CanShowFullScreen())
        {
            // For example, the first two qualifying showings (counts 1 and 2) show the small
            // full-screen ad. From the third on, the special offer is shown instead when available
            // and the count resets to 0; otherwise the ad is shown and the count keeps rising.
            HasShowFullScreenTimes++;
            if (HasShowFullScreenTimes < 3)
            {
                AndroidUnityInteract.showFullScreenSmall();
                return;
            }
            if (LimitedOfferLoader.CanShowSpecialOffer())
            {
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_SpecialOffer_Show, UIWindows.UIDieRecover);
                HasShowFullScreenTimes = 0;
                return;
            }
            AndroidUnityInteract.showFullScreenSmall();
        }
    }

    public void Hide(object param)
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

    void ButtonOnClicked(GameObject button)
    {
        if (button == buttonStore.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1.0f);
            // Switches from the environment track to the main music before handing over to the
            // weapon shop, which is told that this window opened it.
            AudioController.GetInstance().ClearMusic(AudioName.env);
            AudioController.GetInstance().PlaySound(AudioName.music_main, 1.0f);
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_DiedRecover_Hide, null);
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Shop_Show, new ShopParam(ShopWindow.Weapon, UIWindows.UIDieRecover, null));
        }
        else if (button == buttonRest.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1.0f);
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_DiedRecover_Hide, null);
            GameCtrl.SetTimeScale(1.0f);
            // Retreating sets health to 10, clears the failed mission and sets ShouldRevival
            // before quitting to the bar scene.
            MyPlayerLoader.GetMyPlayerRealtimeData().current_blood = 10;
            MissionCtrl.GetInstance().MissionFailedClear();
            GameDataSave.ShouldRevival = true;
            GameCtrl.GetInstance().Quit(GameScenes.Bar, SceneState.ForFighting);
        }
        else if (button == buttonFuhuo.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1.0f);
            // The recovery ad plays only when Unity Ads reports ready, and its success callback
            // does the revival. Otherwise the click only plays a sound.
            if (AndroidUnityInteract.IsUnityAdsReady())
            {
                AndroidUnityInteract.ShowRecoverAds(UnityAdsPlayedSuccessed);
            }
        }
        else if (button == buttonContinue.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1.0f);
            switch (priceType)
            {
                case PriceType.Gem:
                    // If the player cannot afford the price, the store opens for that currency and
                    // the method returns without a revival. Otherwise the price is deducted.
                    if (GameDataSave.Gem < price)
                    {
                        UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gem, UIWindows.UIDieRecover));
                        return;
                    }
                    GameDataSave.AddGem(-price);
                    break;
                case PriceType.Gold:
                    if (GameDataSave.Gold < price)
                    {
                        UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gold, UIWindows.UIDieRecover));
                        return;
                    }
                    GameDataSave.AddGold(-price);
                    break;
            }
            // A zero price means a free revival, which counts against today's allowance checked in
            // UpdateSate.
            if (price <= 0)
            {
                GameDataSave.FreeRevivalTimesToday++;
            }
            ContinueGame();
        }
        else if (button == btUnityAds.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1.0f);
            if (AndroidUnityInteract.IsUnityAdsReady())
            {
                AndroidUnityInteract.ShowUnityAds(UnityAdsPlayedSuccessed);
            }
        }
    }

    void ContinueGame()
    {
        // Integer division, so a max of 151 gives 75 health.
        int blood = MyPlayerLoader.GetMyPlayerRealtimeData().max_blood / 2;
        MyPlayerLoader.GetMyPlayerRealtimeData().current_blood = blood;
        UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateBlood();
        UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
        UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_DiedRecover_Hide, null);
        // Refreshes health and money on the HUD and hides the window, then sends
        // MyCtrl_RecoverSuccess to the player controller's ID.
        MessageDispatcher.Instance.DispatchMsg(0, GameCtrl.GetInstance().m_pCtrlPlayer.ID(), FSMMessageType.MyCtrl_RecoverSuccess);
    }

    void UpdateSate()
    {
        LabelDescribe1.gameObject.SetActiveRecursively(false);
        LabelDescribe2.gameObject.SetActiveRecursively(false);
        objectMoneyCost.SetActiveRecursively(false);
        objectFree.SetActiveRecursively(false);

        bool canFree = false;
        int freeTimes = GameCtrl.GetInstance().m_pCtrlPlayer.m_dMyCtrlPlayerData.m_dPropertyAdd.FreeContinueTimes;
        if (freeTimes > 0)
        {
            // A stored day that differs from today resets the count and grants a free revival. On
            // the same day a revival is free while fewer than freeTimes have been used; for
            // example, freeTimes 2 with one used today shows x1.
            if (GameDataSave.FreeRevivalDayTime != MathfVec.GetNativeDayTime())
            {
                GameDataSave.FreeRevivalDayTime = MathfVec.GetNativeDayTime();
                GameDataSave.FreeRevivalTimesToday = 0;
                canFree = true;
            }
            else if (GameDataSave.FreeRevivalTimesToday < freeTimes)
            {
                canFree = true;
            }
        }

        int index;
        if (canFree)
        {
            LabelDescribe1.gameObject.SetActiveRecursively(true);
            LabelDescribe2.gameObject.SetActiveRecursively(true);
            objectFree.SetActiveRecursively(true);
            lFreeTime.text = "x" + (freeTimes - GameDataSave.FreeRevivalTimesToday).ToString();
            price = 0;
            // The same random index selects from both description arrays, so PlayerDieDescribe2
            // needs at least as many entries as PlayerDieDescribe1.
            index = Random.Range(0, MyString.PlayerDieDescribe1.Length);
            LabelDescribe1.text = MyString.PlayerDieDescribe1[index];
            LabelDescribe2.text = MyString.PlayerDieDescribe2[index];
            return;
        }

        LabelDescribe1.gameObject.SetActiveRecursively(true);
        LabelDescribe2.gameObject.SetActiveRecursively(true);
        objectMoneyCost.SetActiveRecursively(true);
        price = 5;
        index = Random.Range(0, MyString.PlayerDieDescribe1.Length);
        LabelDescribe1.text = MyString.PlayerDieDescribe1[index];
        LabelDescribe2.text = MyString.PlayerDieDescribe2[index];
    }

    void UpdateUnityAdsButton()
    {
        if (AndroidUnityInteract.IsUnityAdsReady())
        {
            // Sprites change only when readiness flips, which isUnityAdsReady tracks.
            if (!isUnityAdsReady)
            {
                SetUnityAdsButtonState(true);
            }
        }
        else if (isUnityAdsReady)
        {
            SetUnityAdsButtonState(false);
        }
    }

    void SetUnityAdsButtonState(bool isReady)
    {
        isUnityAdsReady = isReady;
        if (isReady)
        {
            btUnityAds.normalSprite = "BT_shangDian";
            sUnityAds.spriteName = "BT_shangDian";
            return;
        }
        btUnityAds.normalSprite = "UI_FREE_greybackground";
        sUnityAds.spriteName = "UI_FREE_greybackground";
    }

    public void UnityAdsPlayedSuccessed()
    {
        SetUnityAdsButtonState(false);
        // Revives only if the window is still active when the ad finishes. A callback that arrives
        // after the window closed changes only the sprite.
        if (gameObject.active)
        {
            ContinueGame();
        }
    }
}

public class UI_DiedRecover_Creator : MonoBehaviour, UIBase
{
    public UICreator creator = new UICreator();
    string prefabName = "UI_DiedRecover";
    static object _lock = new object();
    public void Init()
    {
        lock (_lock)
        {
            gameObject.active = true;

            // Same lookup as UI_Dart_Creator: reuse a child named UI_DiedRecover, or build it from
            // UIPrefab/UI_DiedRecover.
            if (MonoInstance<UI_DiedRecover>.instance == null)
            {
                int count = transform.childCount;
                bool foundPrefab = false;
                for (int i = 0; i < count; ++i)
                {
                    if (transform.GetChild(i).name.Equals(prefabName))
                    {
                        foundPrefab = true;
                        MonoInstance<UI_DiedRecover>.instance = transform.GetChild(i).GetComponent<UI_DiedRecover>();
                        break;
                    }
                }
                if (!foundPrefab)
                {
                    creator.createUI(transform, "UIPrefab/" + prefabName);
                }
            }
        }
    }

    public void Show(object param)
    {
        Init();
        MonoInstance<UI_DiedRecover>.instance.Show(param);
    }
    public void Hide(object param)
    {
        if (MonoInstance<UI_DiedRecover>.instance != null)
        {
            MonoInstance<UI_DiedRecover>.instance.Hide(param);
        }
        if (creator.willDestroy)
        {
            // When the UI is about to be destroyed, the window is deactivated at once rather than
            // waiting for its hide animation.
            if (MonoInstance<UI_DiedRecover>.instance != null)
            {
                MonoInstance<UI_DiedRecover>.instance.AnimationOutFinished();
            }
            creator.destroyUI();
        }
        gameObject.active = true;
    }

    public void EnableButtons()
    {
        if (MonoInstance<UI_DiedRecover>.instance != null)
        {
            MonoInstance<UI_DiedRecover>.instance.EnableButtons();
        }
    }

    public void DisableButtons()
    {
        if (MonoInstance<UI_DiedRecover>.instance != null)
        {
            MonoInstance<UI_DiedRecover>.instance.DisableButtons();
        }
    }
}
