/*
 * Drives the in-game HUD by hooking NGUI button events to handlers. Each handler either sets flags
 * on the static InputPool, which gameplay code reads, or sends a UI_Manage message that opens
 * another window. Show switches the whole panel on, then hides or configures parts based on the
 * current scene, weapon, horse, mission and phone state; Hide takes down the shared common widgets
 * that Show brought up. The joystick callbacks and the horse sprint button write the same
 * InputPool stick fields, so holding sprint acts like a stick held forward. Panel clicks and
 * common-widget clicks share one 0.1-second debounce timestamp, and SetTutorialStep builds its own
 * reduced set of controls for each tutorial stage.
 */
using System;
using UnityEngine;

/// <summary>
/// UI_PlayingUI.
/// </summary>
public class UI_PlayingUI : MonoInstance<UI_PlayingUI>, UIBase
{
    #region unity inspector
    /// <summary>
    /// Plays the panel's show and hide animations; Show hands it AnimationOutFinished, which
    /// deactivates the whole panel hierarchy when called.
    /// </summary>
    public UI_AnimationCtrl uiAnimationCtrl = null;

    public UIButton buttonPause = null;

    public UIButton buttonShoot = null;

    public UISprite spriteShoot = null;

    public UIButton buttonHorse = null;

    /// <summary>
    /// Start gives this button only an onPress handler; ButtonOnPressing and Update turn holding it
    /// into a forward joystick push.
    /// </summary>
    public UIButton buttonHorseSprint = null;

    public UIButton buttonBulletsReload = null;

    public UIButton buttonFollow = null;

    public UIButton buttonStore = null;

    public UIButton buttonMission = null;

    /// <summary>
    /// Pulses buttonMission while a daily mission reward can be claimed; its enabled flag also
    /// serves as the "pulsing" state that Open/CloseButtonMissionScale check.
    /// </summary>
    public TweenScale buttonMissionScale = null;

    public UI_PlayingUI_Headshoot uiHeadshoot = null;

    public UI_PlayingUI_AimedTarget uiAimedTarget = null;

    public UI_PlayingUI_WeaponCtrl uiWeaponCtrl = null;

    public UI_PlayingUI_BulletCtrl uiBulletCtrl = null;

    public UI_PlayingUI_BloodAdd uiBloodAddCtrl = null;

    public UI_PlayingUI_MissionDescribe uiMissionDescribe = null;

    /// <summary>
    /// Floating button placed over the current trigger target; SetUIFollowTarget picks its sprite,
    /// and the follow-button click dispatches on its colliderParam.
    /// </summary>
    public UIFollowing uiFollow = null;

    public UI_TimeLeft uiMissionTimeLeft = null;

    public GameObject objectHorseSprint;

    /// <summary>
    /// Parent of the shoot and reload buttons; CheckShootAndReloadButton hides the whole group when
    /// no attack input should be offered.
    /// </summary>
    public GameObject ObjectShootAndReload;

    public UISprite horseSprint = null;

    /// <summary>
    /// Aim reticle; EnableAimCenterUI keeps it off in the Bar scene.
    /// </summary>
    public GameObject AimCenterUI;
    #endregion

    /// <summary>
    /// Makes sure the root scale is forced to one only on the first Show or SetTutorialStep call,
    /// not on every call.
    /// </summary>
    private bool hasSetScale = false;
    /// <summary>
    /// Stays false between DisableButtons and EnableButtons; while it is false, Update stops
    /// turning a held sprint into forward input.
    /// </summary>
    private bool buttonEnable = true;
    /// <summary>
    /// Holds the last collider type given to SetUIFollowTarget and is returned by
    /// GetCurrentColliderType; the follow-button click reads uiFollow.colliderParam instead of this
    /// field.
    /// </summary>
    private ColliderType collideType;
    public ScreenAdaptorRoot screenAdaptorRoot;
    /// <summary>
    /// Most HUD update methods below switch this on before they pass the update along, so the
    /// change is visible even if this object had been turned off.
    /// </summary>
    public GameObject ScaleObjectForTutorial;

    /// <summary>
    /// Later tutorial steps switch this group on together with the store and horse buttons.
    /// </summary>
    public GameObject objectButtonsForTutorial;

    void Start()
    {
        // All buttons except sprint send clicks to the single ButtonOnClicked, which tells them
        // apart by comparing the sender with each field's gameObject. The shoot button also gets
        // onPress, so holding it can be tracked separately from clicking it.
        UIEventListener.Get(buttonPause.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonShoot.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonShoot.gameObject).onPress = ButtonOnPressing;
        UIEventListener.Get(buttonHorseSprint.gameObject).onPress = ButtonOnPressing;
        UIEventListener.Get(buttonHorse.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonBulletsReload.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonFollow.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonStore.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonMission.gameObject).onClick = ButtonOnClicked;
        AssetsManager.printLabel(this.gameObject);
    }

    void Update()
    {
        if (!buttonEnable)
        {
            return;
        }
        // Feeds a straight-forward stick (0,1) while sprint is held, the sprint button is visible
        // and no stick touch is registered. On_JoystickHolding sets IsTouchingRock to true, so
        // this only fires on frames where something cleared that flag while sprint was still down;
        // it then re-asserts forward motion.
        if (InputPool.buttonHorseSprint && buttonHorseSprint.gameObject.active == true && !InputPool.IsTouchingRock)
        {
            On_JoystickHolding(new Vector2(0, 1), new Vector2(0, 1));
        }
    }

    public void Show(object param)
    {
        // The video icon appears with the HUD, and Hide removes it again.
        Adunion4Unity.needVideoIcon2 = true;
        Adunion4Unity.Instance.ShowVideoIcon2();

        Debug.Log("+++ UI_Playing.Show()");
        if (!hasSetScale)
        {
            transform.localScale = Vector3.one;
            hasSetScale = true;
        }
        // Everything is switched on first, and the Check calls that follow only switch parts back
        // off. Each Show therefore starts from the full layout and trims it for the current scene,
        // weapon and phone.
        gameObject.SetActiveRecursively(true);
        ScaleObjectForTutorial.active = true;

        uiAimedTarget.Hide();

        CheckOnHorseEnable();

        // 根据是否骑马激活喷刺
        SetHorseSprintEnable(GameCtrl.GetInstance().GetIsOnHorse());

        CheckShootAndReloadButton();

        // 检测是否激活中心体
        EnableAimCenterUI(GameCtrl.GetInstance().GetIsHoldingGun());

        uiWeaponCtrl.Show(this);

        // The follow button starts hidden on every Show; SetUIFollowActive can show it again.
        SetUIFollowActive(false);

        uiBulletCtrl.Show();

        uiBloodAddCtrl.Show(this);

        UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);

        uiMissionTimeLeft.Hide();

        CheckButtonMissionScale();

        UpdateMissionDescribeState();

        ShowMiniMap();
        ShowUICommon();

        UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
        // Sends minimap clicks to CommonButtonClicked, where MiniMapPack opens the map.
        UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.SetMiniMapLisener(CommonButtonClicked);

        uiHeadshoot.Hide();

        EnableButtons();

        // Hides the mission button on very bad phones; this works only because
        // SetActiveRecursively(true) above has already re-enabled it.
        CheckPhonePermance();
        uiAnimationCtrl.Show(UIAnimationType.Alpha, null, AnimationOutFinished);

    }

    /// <summary>
    /// Shows the shared joystick, camera-rotate, coin/gem and blood widgets. It points the
    /// joystick's start, holding and end callbacks at this panel, so stick input reaches InputPool
    /// through the three On_Joystick methods.
    /// </summary>
    public void ShowUICommon()
    {
        UI_Manage.GetInstance().uiCommon.Show(UICommonType.MyJoystick, null);
        UI_Manage.GetInstance().uiCommon.uiJoystick.SetJoystickStart(On_JoystickMoveStart);
        UI_Manage.GetInstance().uiCommon.uiJoystick.SetJoystickHolding(On_JoystickHolding);
        UI_Manage.GetInstance().uiCommon.uiJoystick.SetJoystickEnd(On_JoystickMoveEnd);
        UI_Manage.GetInstance().uiCommon.Show(UICommonType.UICamerRotate, null);
        UI_Manage.GetInstance().uiCommon.Show(UICommonType.Coin_Gem, CommonButtonClicked);
        UI_Manage.GetInstance().uiCommon.Show(UICommonType.Blood, CommonButtonClicked);
    }

    public void ShowMiniMap()
    {
        MiniMapCtrl.Instance.Show(MiniMapState.MiniMapWithHints);
    }

    /// <summary>
    /// Deactivates the root at once, then hides the minimap and each common widget that
    /// ShowUICommon showed and pops the escape listener. uiAnimationCtrl.Hide(false) runs last,
    /// when the object is already inactive.
    /// </summary>
    public void Hide(object param)
    {
        Debug.Log("+++ UI_Playing.HIde");
        Adunion4Unity.needVideoIcon2 = false;
        Adunion4Unity.Instance.HiddenVideoIcon();
        gameObject.active = false;

        MiniMapCtrl.Instance.Hide();
        UI_Manage.GetInstance().uiCommon.Hide(UICommonType.UICamerRotate);
        UI_Manage.GetInstance().uiCommon.Hide(UICommonType.Coin_Gem);
        UI_Manage.GetInstance().uiCommon.Hide(UICommonType.Blood);
        UI_Manage.GetInstance().uiCommon.Hide(UICommonType.MyJoystick);
        UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
        uiAnimationCtrl.Hide(false);


    }
    public void AnimationOutFinished()
    {
        gameObject.SetActiveRecursively(false);
    }
    /// <summary>
    /// Restores the interactable state of every panel button and sub-controller, including the
    /// shared common UI, and lets Update feed sprint forward input again.
    /// </summary>
    public void EnableButtons()
    {
        buttonEnable = true;
        buttonPause.isEnabled = true;
        buttonShoot.isEnabled = true;
        buttonHorse.isEnabled = true;
        buttonHorseSprint.isEnabled = true;
        buttonBulletsReload.isEnabled = true;
        buttonFollow.isEnabled = true;
        buttonStore.isEnabled = true;
        buttonMission.isEnabled = true;

        uiMissionDescribe.EnableButtons();
        UI_Manage.GetInstance().uiCommon.EnableButtons();
        uiBulletCtrl.EnableButtons();
        uiBloodAddCtrl.EnableButtons();
        uiWeaponCtrl.EnableButtons();
    }

    /// <summary>
    /// Mirrors EnableButtons except that the shared common UI buttons are left as they are.
    /// Step_RidingHorse, for instance, calls this and then enables the common buttons on their own.
    /// </summary>
    public void DisableButtons()
    {
        buttonEnable = false;
        buttonPause.isEnabled = false;
        buttonShoot.isEnabled = false;
        buttonHorse.isEnabled = false;
        buttonHorseSprint.isEnabled = false;
        buttonBulletsReload.isEnabled = false;
        buttonFollow.isEnabled = false;
        buttonStore.isEnabled = false;
        buttonMission.isEnabled = false;

        uiMissionDescribe.DisableButtons();
        uiBulletCtrl.DisableButtons();
        uiBloodAddCtrl.DisableButtons();
        uiWeaponCtrl.DisableButtons();
    }

    /// <summary>
    /// Escape acts like a pause click, but only while the pause button is visible, and it goes
    /// through the same click debounce.
    /// </summary>
    public void KeyEscapeClicked()
    {
        if (buttonPause.gameObject.active)
        {
            ButtonOnClicked(buttonPause.gameObject);
        }
    }

    /// <summary>
    /// NGUI press handler: press is true when the touch goes down and false when it is released.
    /// </summary>
    public void ButtonOnPressing(GameObject button, bool press)
    {
        if (button == buttonShoot.gameObject)
        {
            InputPool.buttonShootPressing = press;

        }
        else if (button == buttonHorseSprint.gameObject)
        {
            // The flag is set before the joystick call. On release, On_JoystickMoveEnd therefore
            // already sees it false and takes its full-stop branch.
            InputPool.buttonHorseSprint = press;
            if (press == true)
            {
                AudioController.GetInstance().PlaySound(AudioName.horse_pat, 1.0f);
                // If the player is already steering with the stick (IsTouchRockBegin), sprint
                // leaves the stick values alone and only the flag changes.
                if (!InputPool.IsTouchRockBegin)
                {
                    On_JoystickHolding(
                        new Vector2(0, 1),
                        new Vector2(0, 1));
                }
            }
            else
            {
                if (!InputPool.IsTouchRockBegin)
                {
                    On_JoystickMoveEnd(
                        new Vector2(0, 1),
                        new Vector2(0, 1));
                }
            }
        }
    }
    /// <summary>
    /// Shared with CommonButtonClicked; it starts at -1 so the first click always passes the
    /// 0.1-second check.
    /// </summary>
    float LastButtonClickedTime = -1;
    void ButtonOnClicked(GameObject button)
    {
        Debug.Log("+++ UI_PlayingUI.ButtonOnClicked(GameObject) : Void");

        // realtimeSinceStartup ignores Time.timeScale, so the debounce still works while gameplay
        // is paused or slowed. Example: clicks at 12.30 s and 12.35 s are 0.05 apart, so the
        // second is dropped and the timestamp stays at 12.30.
        if (Time.realtimeSinceStartup - LastButtonClickedTime < 0.1f)
        {
            return;
        }
        LastButtonClickedTime = Time.realtimeSinceStartup;

        if (button == buttonShoot.gameObject)
        {
            // One-shot flag for the gameplay side; the matching hold state comes from
            // ButtonOnPressing.
            InputPool.buttonShootClicked = true;

        }
        else if (button == buttonMission.gameObject)
        {
            // Stops the reward pulse as soon as the mission window is requested.
            CloseButtonMissionScale();

            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1.0f);
            UI_Manage.GetInstance().HandleMessage(
                UI_Manage_Message.UMM_ReplayMission_Show,
                UIWindows.PlayingUI);
        }
        else if (button == buttonHorse.gameObject)
        {
            InputPool.buttonOnHorse = true;
            // During the first-run tutorial, calling the horse also advances the tutorial state
            // machine by sending ClickedRideHorse to the game controller entity.
            if (!GameDataSave.HasPlayedTutorial)
            {
                if (GameCtrl.GetInstance() != null)
                {
                    MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().gameCtrlEntity.ID(), FSMMessageType.ClickedRideHorse);
                }
            }
        }
        else if (button == buttonHorseSprint.gameObject)
        {
            InputPool.buttonHorseSprint = true;
        }
        else if (button == buttonBulletsReload.gameObject)
        {
            InputPool.buttonBulletsReload = true;
        }
        else if (button == buttonPause.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1.0f);
            UI_Manage.GetInstance().HandleMessage(
                UI_Manage_Message.UMM_Pause_Show,
                UIWindows.PlayingUI);
        }
        else if (button == buttonStore.gameObject)
        {
            // Very bad phones get a "not supported" hint and no shop; the return comes before any
            // sound or music change.
            if(GameSystemSetting.IsVeryBadPhone())
            {
                UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.NotSupport);
                return;
            }

            // Replaces the ambient environment audio with the main music before the clothes shop
            // opens.
            AudioController.GetInstance().ClearMusic(AudioName.env);
            AudioController.GetInstance().PlaySound(AudioName.music_main, 1.0f);
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1.0f);
            UI_Manage.GetInstance().HandleMessage(
                UI_Manage_Message.UMM_Shop_Show,
                new ShopParam(
                    ShopWindow.Clothes,
                    UIWindows.PlayingUI,
                    null));

            if (!GameDataSave.HasPlayedTutorial)
            {
                if (GameCtrl.GetInstance() != null)
                {
                    // During the tutorial, only a visit before the store step is finished notifies
                    // the state machine; after that, the tutorial text is just hidden temporarily.
                    if (!GameDataSave.TutorialStoreFinshed)
                    {
                        MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().gameCtrlEntity.ID(), FSMMessageType.ClickedButtonStore);
                    }
                    else
                    {
                        UI_Manage.GetInstance().uiCommon.uiTutorial.HideAllWordsTemp();
                    }
                }
            }
        }
        else if (button == buttonFollow.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1.0f);
            // Dispatches on uiFollow.colliderParam rather than the cached collideType field;
            // DestinationArrive and DropItem only get the click sound.
            switch (uiFollow.colliderParam.collideType)
            {
                case ColliderType.DestinationArrive:
                {
                    break;
                }
                case ColliderType.DropItem:
                {
                    break;
                }
                case ColliderType.MissionMainSender:
                    {
                        // For mission senders, extraCollider must hold a ColliderMissionParam, or
                        // this cast throws InvalidCastException.
                        ColliderMissionParam colliderMissionParam = (ColliderMissionParam)uiFollow.colliderParam.extraCollider;
                        UI_Manage.GetInstance().HandleMessage(
                            UI_Manage_Message.UMM_MissionRelate_Show,
                            new UIMissionRelatePara(
                            MissionRelateWindows.MissionAccept, UIWindows.PlayingUI,
                            colliderMissionParam.missionType, colliderMissionParam.missionID));
                        break;
                    }
                case ColliderType.MissionBranchSender:
                    {
                        ColliderMissionParam colliderMissionParam = (ColliderMissionParam)uiFollow.colliderParam.extraCollider;
                        UI_Manage.GetInstance().HandleMessage(
                            UI_Manage_Message.UMM_MissionRelate_Show,
                            new UIMissionRelatePara(
                            MissionRelateWindows.MissionAccept, UIWindows.PlayingUI,
                            colliderMissionParam.missionType, colliderMissionParam.missionID));
                        break;
                    }
                case ColliderType.ShootingPractice:
                    {

                        UI_Manage.GetInstance().HandleMessage(
                            UI_Manage_Message.UMM_ShootPractice_Show,
                            new UISpPara(ShootPracticeWindows.Ready2Enter, UIWindows.PlayingUI));

                        break;
                    }
                case ColliderType.QuickDraw:
                    {
                        UI_Manage.GetInstance().HandleMessage(
                            UI_Manage_Message.UMM_QuickDraw_Show,
                            new UIQrPara(QuickDrawWindows.Ready2Enter, UIWindows.PlayingUI));

                        break;
                    }
                case ColliderType.HorseRide:
                    {
                        UI_Manage.GetInstance().HandleMessage(
                            UI_Manage_Message.UMM_HorseRide_Show,
                            new UIHrPara(HorseRideWindows.Ready2Enter, UIWindows.PlayingUI));
                        break;
                    }
                case ColliderType.Dart:
                    {
                        UI_Manage.GetInstance().HandleMessage(
                            UI_Manage_Message.UMM_Dart_Show,
                            new UIDartPara(DartWindows.Ready2Enter, UIWindows.PlayingUI));
                        break;
                    }
                case ColliderType.TwentyOne:
                    {
                        UI_Manage.GetInstance().HandleMessage(
                            UI_Manage_Message.UMM_TwentyOne_Show,
                            new UIToPara(TwentyOneWindows.Ready2Enter, UIWindows.PlayingUI));
                        break;
                    }
                case ColliderType.SceneInOut_Bar:
                    {
                        // Each scene exit requests a delayed full-screen ad, then quits the
                        // current scene towards the target with SceneState.ForFighting.
                        AdVedioCallBack.Instance.ShowDelayFullScreen("20");
                        GameCtrl.GetInstance().Quit(GameScenes.Bar, SceneState.ForFighting);
                        break;
                    }
                case ColliderType.SceneInOut_Cell:
                    {
                        AdVedioCallBack.Instance.ShowDelayFullScreen("20");
                        GameCtrl.GetInstance().Quit(GameScenes.Cell, SceneState.ForFighting);
                        break;
                    }
                case ColliderType.SceneInOut_Canyon:
                    {
                        AdVedioCallBack.Instance.ShowDelayFullScreen("20");
                        GameCtrl.GetInstance().Quit(GameScenes.Canyon, SceneState.ForFighting);
                        break;
                    }
                case ColliderType.SceneInOut_Cemetery:
                    {
                        AdVedioCallBack.Instance.ShowDelayFullScreen("20");
                        GameCtrl.GetInstance().Quit(GameScenes.Cemetery, SceneState.ForFighting);
                        break;
                    }
                case ColliderType.SceneInOut_Forest:
                    {
                        AdVedioCallBack.Instance.ShowDelayFullScreen("20");
                        GameCtrl.GetInstance().Quit(GameScenes.Forest, SceneState.ForFighting);
                        break;
                    }
                case ColliderType.SceneInOut_Mine:
                    {
                        AdVedioCallBack.Instance.ShowDelayFullScreen("20");
                        GameCtrl.GetInstance().Quit(GameScenes.Mine, SceneState.ForFighting);
                        break;
                    }
                case ColliderType.SceneInOut_NoviceVillage:
                    {
                        AdVedioCallBack.Instance.ShowDelayFullScreen("20");
                        GameCtrl.GetInstance().Quit(GameScenes.NoviceVillage, SceneState.ForFighting);
                        break;
                    }
                // Animals and NPCs share one path: a Mission_ClickAnimalButton message sent to the
                // mission entity.
                case ColliderType.NearAnimal:
                case ColliderType.NearNpc:
                    {
                        MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_MissionEntity.ID(),
                            FSMMessageType.Mission_ClickAnimalButton);

                        break;
                    }
            }
        }
    }
    /// <summary>
    /// Uses the same debounce timestamp as ButtonOnClicked, so a common-widget click within 0.1
    /// seconds of a panel click is also ignored. GemAdd and GoldAdd open the store for the matching
    /// currency.
    /// </summary>
    public void CommonButtonClicked(UICommonButtons button)
    {
        if (Time.realtimeSinceStartup - LastButtonClickedTime < 0.1f)
        {
            return;
        }
        LastButtonClickedTime = Time.realtimeSinceStartup;

        switch (button)
        {
            case UICommonButtons.GemAdd:
                {
                    UI_Manage.GetInstance().HandleMessage(
                        UI_Manage_Message.UMM_Store_Show,
                        new StoreParam(PriceType.Gem, UIWindows.PlayingUI));
                    break;
                }
            case UICommonButtons.GoldAdd:
                {
                    UI_Manage.GetInstance().HandleMessage(
                        UI_Manage_Message.UMM_Store_Show,
                        new StoreParam(PriceType.Gold, UIWindows.PlayingUI));
                    break;
                }
            case UICommonButtons.BloodAdd:
                {
                    // Same very-bad-phone refusal as the store button, here for the supplies shop.
                    if (GameSystemSetting.IsVeryBadPhone())
                    {
                        UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.NotSupport);
                        return;
                    }
                    UI_Manage.GetInstance().HandleMessage(
                        UI_Manage_Message.UMM_Shop_Show,
                        new ShopParam(ShopWindow.Supplies, UIWindows.PlayingUI, null));
                    break;
                }
            case UICommonButtons.MiniMapPack:
                {
                    AudioController.GetInstance().ClearMusic(AudioName.env);
                    AudioController.GetInstance().PlaySound(AudioName.music_main, 1.0f);
                    UI_Manage.GetInstance().HandleMessage(
                        UI_Manage_Message.UMM_Map_Show,
                        UIWindows.PlayingUI);

                    // Same tutorial pattern as the store button, but gated on TutorialMapFinshed.
                    if (!GameDataSave.HasPlayedTutorial)
                    {
                        if (GameCtrl.GetInstance() != null)
                        {
                            if (!GameDataSave.TutorialMapFinshed)
                            {
                                MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().gameCtrlEntity.ID(), FSMMessageType.ClickedButtonMap);
                            }
                            else
                            {
                                UI_Manage.GetInstance().uiCommon.uiTutorial.HideAllWordsTemp();
                            }
                        }
                    }
                    break;
                }
        }
    }
    /// <summary>
    /// The tutorial text is hidden before the phone check. This happens even when a very bad phone
    /// then gets the not-supported hint instead of the weapon shop.
    /// </summary>
    public void ButtonWeaponClicked()
    {
        if (!GameDataSave.HasPlayedTutorial)
        {
            if (GameCtrl.GetInstance() != null)
            {
                if (GameDataSave.TutorialStoreFinshed)
                {
                    UI_Manage.GetInstance().uiCommon.uiTutorial.HideAllWordsTemp();
                }
            }
        }
        if(GameSystemSetting.IsVeryBadPhone())
        {
            UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.NotSupport);
            return;
        }

        UI_Manage.GetInstance().HandleMessage(
            UI_Manage_Message.UMM_Shop_Show,
            new ShopParam(ShopWindow.Weapon, UIWindows.PlayingUI, null));
    }
    /// <summary>
    /// Stores the same point as both previous and current position, so the first movement delta is
    /// zero; preJoystickPos is not used here.
    /// </summary>
    public void On_JoystickMoveStart(Vector2 preJoystickPos, Vector2 joystickPos)
    {
        InputPool.IsTouchRockBegin = true;
        InputPool.IsTouchingRock = true;
        InputPool.RockPreTouchingPos = joystickPos;
        InputPool.RockTouchingPos = joystickPos;
    }

    /// <summary>
    /// Also receives the forced forward push from sprint, which passes (0,1) for both positions:
    /// full forward with no change since the last sample.
    /// </summary>
    public void On_JoystickHolding(Vector2 preJoystickPos, Vector2 joystickPos)
    {
        InputPool.IsTouchingRock = true;
        InputPool.RockPreTouchingPos = preJoystickPos;
        InputPool.RockTouchingPos = joystickPos;
    }

    public void On_JoystickMoveEnd(Vector2 preJoystickPos, Vector2 joystickPos)
    {
        // While sprint is held, releasing the stick does not stop the player: IsTouchingRock stays
        // true and both positions snap to straight forward (0,1). Otherwise the stick is fully
        // released and isTouchRockEnd is raised.
        if (InputPool.buttonHorseSprint)
        {
            InputPool.IsTouchRockBegin = false;
            InputPool.RockPreTouchingPos = new Vector2(0.0f, 1.0f);
            InputPool.RockTouchingPos = new Vector2(0.0f, 1.0f);

        }
        else
        {
            InputPool.IsTouchRockBegin = false;
            InputPool.IsTouchingRock = false;
            InputPool.isTouchRockEnd = true;
            InputPool.RockPreTouchingPos = preJoystickPos;
            InputPool.RockTouchingPos = joystickPos;
        }
    }

    /// <summary>
    /// Updates that arrive while the panel is inactive are dropped, not queued.
    /// </summary>
    public void UpdateGunBullets(int firstNum, int secondNum)
    {
        if (gameObject.active)
        {
            ScaleObjectForTutorial.active = true;
            uiBulletCtrl.UpdateGunBullets(firstNum, secondNum);
        }
    }

    public void CheckBloodHints()
    {
        if (gameObject.active)
        {
            ScaleObjectForTutorial.active = true;
            uiBloodAddCtrl.CheckBloodHints();

        }
    }

    public void CheckBuyBulletHints(int ID)
    {
        if (gameObject.active)
        {
            ScaleObjectForTutorial.active = true;
            uiBulletCtrl.CheckBuyBulletHints(ID);
        }
    }

    public void SetHorseSprintEnable(bool enable)
    {
		objectHorseSprint.SetActiveRecursively (enable);
    }

    /// <summary>
    /// This only ever hides; Show's SetActiveRecursively(true) is what brings the button back, so
    /// this check has to run after it.
    /// </summary>
    public void CheckPhonePermance()
    {
        if (GameSystemSetting.IsVeryBadPhone())
        {
            buttonMission.gameObject.SetActiveRecursively(false);
        }
    }
    /// <summary>
    /// Hides the horse call button in the Bar scene or on very bad phones; like CheckPhonePermance,
    /// it never re-shows the button.
    /// </summary>
    public void CheckOnHorseEnable()
    {
        if (GameSceneCtrl.GetCurrentScene() == GameScenes.Bar || GameSystemSetting.IsVeryBadPhone())
        {
            buttonHorse.gameObject.SetActiveRecursively(false);
        }
    }
    /// <summary>
    /// Rebuilds shoot and reload visibility from scratch: it first shows the group with the default
    /// "BT_gongJi" sprite, then hides parts. It is skipped while the panel is inactive or until the
    /// store tutorial is done, so tutorial layouts stay untouched.
    /// </summary>
    public void CheckShootAndReloadButton()
    {
        if (!gameObject.active)
        {
            return;
        }
        if (!GameDataSave.TutorialStoreFinshed)
        {
            return;
        }


        ScaleObjectForTutorial.active = true;
        ObjectShootAndReload.SetActiveRecursively(true);
        buttonShoot.normalSprite = "BT_gongJi";

        spriteShoot.spriteName = "BT_gongJi";
        // On very bad phones the Bar rule is skipped, so the buttons stay visible even there.
        if (GameSceneCtrl.GetCurrentScene() == GameScenes.Bar && !GameSystemSetting.IsVeryBadPhone())   // 酒吧里不激活按钮
        {
            ObjectShootAndReload.SetActiveRecursively(false);
            InputPool.buttonShootPressing = false;
            return;
        }

        MyPlayerRealtimeData mMyPlayerRealtimeData = MyPlayerLoader.GetMyPlayerRealtimeData();

        // On horseback, only a gun with bullets keeps the shoot button, and reload is hidden if
        // CanReloadBullets is false. Anything else hides the whole group and clears
        // buttonShootPressing so a hold does not stay latched. On foot the shoot button always
        // stays; for non-bullet weapons or empty hands it switches to "BT_gongJiGongJi" and loses
        // reload.
        if (GameCtrl.GetInstance().GetIsOnHorse())
        {
            if (mMyPlayerRealtimeData.isUsingGun)
            {
                //子弹枪的按钮激活逻辑
                if (GameCtrl.GetInstance().myPlayer.HasBulletsGunType())
                {
                    if (!GameCtrl.GetInstance().myPlayer.CanReloadBullets())
                    {
                        buttonBulletsReload.gameObject.SetActiveRecursively(false);
                    }
                }
                else //拳头和刀的按钮激活逻辑
                {
                    ObjectShootAndReload.SetActiveRecursively(false);
                    InputPool.buttonShootPressing = false;
                }
            }
            else
            {
                ObjectShootAndReload.SetActiveRecursively(false);
                InputPool.buttonShootPressing = false;
            }
        }
        else
        {
            if (mMyPlayerRealtimeData.isUsingGun)
            {
                //子弹枪的按钮激活逻辑
                if (GameCtrl.GetInstance().myPlayer.HasBulletsGunType())
                {
                    if (!GameCtrl.GetInstance().myPlayer.CanReloadBullets())
                    {
                        buttonBulletsReload.gameObject.SetActiveRecursively(false);
                    }
                }
                else
                {
                    buttonBulletsReload.gameObject.SetActiveRecursively(false);
                    buttonShoot.normalSprite = "BT_gongJiGongJi";
                    spriteShoot.spriteName = "BT_gongJiGongJi";
                }
            }
            else
            {
                //空手
                buttonBulletsReload.gameObject.SetActiveRecursively(false);
                buttonShoot.normalSprite = "BT_gongJiGongJi";
                spriteShoot.spriteName = "BT_gongJiGongJi";
            }
        }
    }
    /// <summary>
    /// NGUI fill amounts run from 0 to 1, so 0.5 draws half the sprint gauge.
    /// </summary>
    public void SetCurrentHorseSprint(float length)
    {
        horseSprint.fillAmount = length;
    }

    public void EnableAimCenterUI(bool active)
    {
        if (GameSceneCtrl.GetCurrentScene() == GameScenes.Bar)   // 酒吧里不激活准心
        {
            active = false;
        }
        AimCenterUI.SetActiveRecursively(active);
    }

    public void ShowHeadshoot()
    {
        ScaleObjectForTutorial.active = true;
        uiHeadshoot.Show();
    }

    /// <summary>
    /// Ignored while the panel is inactive.
    /// </summary>
    public void SetUIFollowActive(bool enable)
    {
        if (gameObject.active)
        {
            uiFollow.SetUIFollowActive(enable);
        }
    }

    public void SetMissionTimeRegulator(float time)
    {
        ScaleObjectForTutorial.active = true;
        uiMissionTimeLeft.SetTimeLeft(time);
    }

    public void DisableMissitonTimeRegulator()
    {
        uiMissionTimeLeft.Hide();
    }

    /// <summary>
    /// Force-hides the description outside missions; it returns while the panel is inactive, and
    /// Show calls it again.
    /// </summary>
    public void UpdateMissionDescribeState()
    {
        if (!gameObject.active)
        {
            return;
        }
        if (MissionCtrl.IsInMission())
        {
            uiMissionDescribe.Show();
        }
        else
        {
            uiMissionDescribe.HideForce();
        }
    }

    /// <summary>
    /// Pulses only while a daily mission reward can be claimed; while the mission button is hidden,
    /// the tween is left as it is.
    /// </summary>
    public void CheckButtonMissionScale()
    {
        if (!buttonMission.gameObject.active)
        {
            return;
        }

        if (DailyMissionLoader.CanRewardDailyMission())
        {
            OpenButtonMissionScale();
        }
        else
        {
            CloseButtonMissionScale();
        }

    }

    void CloseButtonMissionScale()
    {
        // The guard makes repeated calls do nothing. Scale is reset because disabling the tween
        // leaves the button at whatever size it had mid-pulse.
        if (buttonMissionScale.enabled)
        {
            buttonMissionScale.enabled = false;
            buttonMission.transform.localScale = Vector3.one;
        }
    }

    public void OpenButtonMissionScale()
    {
        // The enabled check keeps repeated calls from restarting the pulse; PlayForward followed
        // by ResetToBeginning starts it from its first frame.
        if (!buttonMissionScale.enabled)
        {
            buttonMissionScale.enabled = true;

            buttonMissionScale.PlayForward();
            buttonMissionScale.ResetToBeginning();
        }
    }

    public ColliderType GetCurrentColliderType()
    {
        return collideType;
    }

    /// <summary>
    /// Works as a two-stage lookup: collider type to UIFollowButtonType, then button type to sprite
    /// name. Types with no case, such as DestinationArrive and DropItem, keep the Talk default and
    /// show "BTGame_Talk". Example: SceneInOut_NoviceVillage shows "BTGame_OpenDoor" inside the Bar
    /// scene and "BTGame_Transmit" anywhere else.
    /// </summary>
    public void SetUIFollowTarget(ColliderParam colliderParam, Camera uiCamera, Camera mainCamera)
    {
        collideType = colliderParam.collideType;

        UIFollowButtonType uiFollowButtonType = UIFollowButtonType.Talk;
        uiFollow.SetTarget(colliderParam, uiCamera, mainCamera);

        switch (colliderParam.collideType)
        {
            case ColliderType.MissionMainSender:
                {
                    uiFollowButtonType = UIFollowButtonType.Talk;
                    break;
                }
            case ColliderType.MissionBranchSender:
                {
                    uiFollowButtonType = UIFollowButtonType.Talk;
                    break;
                }
            case ColliderType.ShootingPractice:
                {
                    uiFollowButtonType = UIFollowButtonType.ShootingPractice;
                    break;
                }
            case ColliderType.QuickDraw:
                {
                    uiFollowButtonType = UIFollowButtonType.QuickDraw;
                    break;
                }
            case ColliderType.HorseRide:
                {
                    uiFollowButtonType = UIFollowButtonType.RideHorse;
                    break;
                }
            case ColliderType.Dart:
                {
                    uiFollowButtonType = UIFollowButtonType.Dart;
                    break;
                }
            case ColliderType.TwentyOne:
                {
                    uiFollowButtonType = UIFollowButtonType.TwentyOne;
                    break;
                }
            case ColliderType.SceneInOut_Bar:
            {
                uiFollowButtonType = UIFollowButtonType.OpenDoor;
                break;
            }
            case ColliderType.SceneInOut_NoviceVillage:
            {
                if (GameSceneCtrl.GetCurrentScene() == GameScenes.Bar)
                {
                    uiFollowButtonType = UIFollowButtonType.OpenDoor;
                }
                else
                {
                    uiFollowButtonType = UIFollowButtonType.Transmit;
                }
                break;
            }
            case ColliderType.SceneInOut_Cell:
            case ColliderType.SceneInOut_Canyon:
            case ColliderType.SceneInOut_Cemetery:
            case ColliderType.SceneInOut_Forest:
            {
                uiFollowButtonType = UIFollowButtonType.Transmit;
                break;
            }
            case ColliderType.SceneInOut_Mine:
            {
                uiFollowButtonType = UIFollowButtonType.GoInCave;
                break;
            }
            case ColliderType.NearNpc:
            {
                uiFollowButtonType = UIFollowButtonType.Talk;
                break;
            }
            case ColliderType.NearAnimal:
            {
                uiFollowButtonType = UIFollowButtonType.GetOnHorse;
                break;
            }
        }

        string buttonSpriteName = string.Empty;
        switch (uiFollowButtonType)
        {
            case UIFollowButtonType.Talk:
                {
                    buttonSpriteName = "BTGame_Talk";
                    break;
                }
            case UIFollowButtonType.Transmit:
                {
                    buttonSpriteName = "BTGame_Transmit";
                    break;
                }
            case UIFollowButtonType.OpenDoor:
                {
                    buttonSpriteName = "BTGame_OpenDoor";
                    break;
                }
            case UIFollowButtonType.GetOnHorse:
                {
                    buttonSpriteName = "BTGame_GetOneHorse";
                    break;
                }
            case UIFollowButtonType.ShootingPractice:
                {
                    buttonSpriteName = "BTGame_ShootingPractice";
                    break;
                }
            case UIFollowButtonType.QuickDraw:
                {
                    buttonSpriteName = "BTGame_QuickDraw";
                    break;
                }
            case UIFollowButtonType.Dart:
                {
                    buttonSpriteName = "BTGame_Dart";
                    break;
                }
            case UIFollowButtonType.TwentyOne:
                {
                    buttonSpriteName = "BTGame_TwentyOne";
                    break;
                }
            case UIFollowButtonType.RideHorse:
                {
                    buttonSpriteName = "BTGame_RideHorse";
                    break;
                }
            case UIFollowButtonType.GoInCave:
                {
                    buttonSpriteName = "BTGame_GoInCave";
                    break;
                }
        }
        // The same sprite goes on the follow sprite and the button's normal state, so NGUI keeps
        // this image when the button changes state. MakePixelPerfect then resizes the sprite to
        // the new image.
        uiFollow.spriteButton.spriteName = buttonSpriteName;

        buttonFollow.normalSprite = buttonSpriteName;
        uiFollow.spriteButton.MakePixelPerfect();
    }

    /// <summary>
    /// Order matters: the weapon list is refreshed, GameCtrl builds the weapon, and then the bullet
    /// display follows the new weapon. The list and bullet updates are skipped while the panel is
    /// inactive; weapon generation is not.
    /// </summary>
    public void ShopWeaponChange(int weaponID, bool isGun)
    {
        if (gameObject.active)
        {
            uiWeaponCtrl.uiWeaponList.InitItems();
        }
        if (GameCtrl.GetInstance() != null)
        {
            GameCtrl.GetInstance().GenerateWeapon(weaponID, isGun);
        }
        if (gameObject.active)
        {
            SetBulletsActive(weaponID, isGun);
        }
    }

    /// <summary>
    /// Unlike ShopWeaponChange, this updates bullets even while the panel is inactive;
    /// CheckShootAndReloadButton then returns early in that case.
    /// </summary>
    public void ChangedWeapon(int ID, bool isGun)
    {
        if (GameCtrl.GetInstance() != null)
        {
            GameCtrl.GetInstance().ChangedWeapon(ID, isGun);
        }

        SetBulletsActive(ID, isGun);
        CheckShootAndReloadButton();
    }

    public void SetBulletsActive(int ID, bool isGun)
    {
        uiBulletCtrl.SetBulletsActive(ID, isGun);
    }

    /// <summary>
    /// Each step switches on only the controls its stage uses, on top of whatever the previous step
    /// left active, and every call ends with the mission button hidden.
    /// </summary>
    public void SetTutorialStep(UIPlayingTutorialStep tutorialStep)
    {
        if (!hasSetScale)
        {
            transform.localScale = Vector3.one;
            hasSetScale = true;
        }
        switch (tutorialStep)
        {
            case UIPlayingTutorialStep.Setp_MoveToDest:
                {
                    // Hides the whole hierarchy, then reactivates only the root and the animation
                    // object, so apart from those only the common joystick and camera-rotate
                    // widgets shown next are on.
                    screenAdaptorRoot.Adjust();
                    gameObject.SetActiveRecursively(false);
                    gameObject.active = true;
                    uiAnimationCtrl.gameObject.active = true;
                    UI_Manage.GetInstance().uiCommon.Show(UICommonType.MyJoystick, null);
                    UI_Manage.GetInstance().uiCommon.uiJoystick.SetJoystickStart(On_JoystickMoveStart);
                    UI_Manage.GetInstance().uiCommon.uiJoystick.SetJoystickHolding(On_JoystickHolding);
                    UI_Manage.GetInstance().uiCommon.uiJoystick.SetJoystickEnd(On_JoystickMoveEnd);
                    UI_Manage.GetInstance().uiCommon.Show(UICommonType.UICamerRotate,null);
                    break;
                }
            case UIPlayingTutorialStep.Setp_ShootEnemy:
                {
                    //weapon
                    uiWeaponCtrl.gameObject.SetActiveRecursively(true);
                    uiWeaponCtrl.Show(this);
                    //shootButton
                    ObjectShootAndReload.active = true;
                    buttonShoot.gameObject.SetActiveRecursively(true);
                    buttonBulletsReload.gameObject.SetActiveRecursively(true);
                    //blood
                    UI_Manage.GetInstance().uiCommon.Show(UICommonType.Blood, CommonButtonClicked);
                    // The bullet display follows the gun kind stored in the player's realtime
                    // data, while its add and buy controls stay hidden and disabled for this step.
                    int ID = MyPlayerLoader.GetMyPlayerRealtimeData().gun_kind_ID;
                    uiBulletCtrl.SetBulletsActive(ID, true);
                    CheckBuyBulletHints(ID);
                    uiBulletCtrl.HideBulletsAdd();
                    uiBulletCtrl.DisableButtons();
                    uiWeaponCtrl.DisableButtons();
                    break;
                }
            case UIPlayingTutorialStep.Step_WaitingClickStore:
                {
                    //weapon
                    uiWeaponCtrl.gameObject.SetActiveRecursively(true);
                    uiWeaponCtrl.Show(this);
                    //shootButton
                    buttonShoot.gameObject.SetActiveRecursively(false);
                    InputPool.buttonShootPressing = false;
                    buttonBulletsReload.gameObject.SetActiveRecursively(false);
                    ScaleObjectForTutorial.active = true;
                    objectButtonsForTutorial.active = true;
                    buttonStore.gameObject.SetActiveRecursively(true);
                    uiBulletCtrl.DisableButtons();
                    uiWeaponCtrl.DisableButtons();
                    // Shoot and reload are hidden and disabled and the joystick is locked, while
                    // the store button is shown.
                    buttonShoot.isEnabled = false;
                    buttonBulletsReload.isEnabled = false;
                    UI_Manage.GetInstance().uiCommon.uiJoystick.DisableJoystick();

                    break;
                }
            case UIPlayingTutorialStep.Step_UseKnifeAttack:
                {
                    EnableButtons();
                    uiWeaponCtrl.gameObject.SetActiveRecursively(true);
                    uiWeaponCtrl.Show(this);
                    ObjectShootAndReload.active = true;
                    ScaleObjectForTutorial.active = true;
                    objectButtonsForTutorial.active = true;
                    buttonShoot.gameObject.SetActiveRecursively(true);
                    buttonStore.gameObject.SetActiveRecursively(true);
                    buttonStore.isEnabled = false;
                    uiBulletCtrl.DisableButtons();
                    uiWeaponCtrl.DisableButtons();
                    break;
                }
            case UIPlayingTutorialStep.Step_EnemyDied:
                {
                    EnableButtons();
                    uiAimedTarget.Hide();
                    uiWeaponCtrl.gameObject.SetActiveRecursively(true);
                    uiWeaponCtrl.Show(this);
                    uiWeaponCtrl.DisableButtons();
                    ObjectShootAndReload.active = true;
                    buttonShoot.gameObject.SetActiveRecursively(true);
                    ScaleObjectForTutorial.active = true;
                    objectButtonsForTutorial.active = true;
                    buttonStore.gameObject.SetActiveRecursively(true);
                    buttonStore.isEnabled = false;
                    ShowMiniMap();
                    UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.DisableButtons();
                    break;
                }
            case UIPlayingTutorialStep.Step_GoPickDrops:
                {
                    EnableButtons();
                    uiWeaponCtrl.gameObject.SetActiveRecursively(true);
                    uiWeaponCtrl.Show(this);
                    uiWeaponCtrl.DisableButtons();
                    ScaleObjectForTutorial.active = true;
                    objectButtonsForTutorial.active = true;
                    //shootButton
                    ObjectShootAndReload.active = true;
                    buttonShoot.gameObject.SetActiveRecursively(true);
                    buttonStore.gameObject.SetActiveRecursively(true);
                    buttonShoot.isEnabled = false;
                    buttonBulletsReload.isEnabled = false;
                    buttonStore.isEnabled = false;
                    uiBulletCtrl.DisableButtons();
                    ShowMiniMap();
                    UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.DisableButtons();
                    break;
                }
            case UIPlayingTutorialStep.Step_GetBlood:
                {
                    DisableButtons();
                    // Resets the stick flags, which DisableButtons does not do, so a stick held at
                    // this moment stops driving movement; the minimap is re-enabled and routed to
                    // CommonButtonClicked.
                    InputPool.IsTouchRockBegin = false;
                    InputPool.IsTouchingRock = false;
                    InputPool.isTouchRockEnd = true;
                    uiWeaponCtrl.gameObject.SetActiveRecursively(true);
                    uiWeaponCtrl.Show(this);
                    uiWeaponCtrl.DisableButtons();
                    ObjectShootAndReload.active = true;
                    buttonShoot.gameObject.SetActiveRecursively(true);
                    buttonShoot.isEnabled = false;
                    buttonBulletsReload.isEnabled = false;
                    buttonBulletsReload.isEnabled = true;
                    uiBulletCtrl.DisableButtons();
                    ShowMiniMap();
                    UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.SetMiniMapLisener(CommonButtonClicked);
                    UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.EnableButtons();
                    break;
                }
            case UIPlayingTutorialStep.Step_CallHorse:
                {
                    DisableButtons();
                    uiWeaponCtrl.gameObject.SetActiveRecursively(true);
                    uiWeaponCtrl.Show(this);
                    uiWeaponCtrl.DisableButtons();
                    ObjectShootAndReload.active = true;
                    buttonShoot.gameObject.SetActiveRecursively(true);
                    buttonHorse.gameObject.SetActiveRecursively(true);
                    buttonHorse.isEnabled = true;
                    buttonStore.gameObject.SetActiveRecursively(true);
                    ShowMiniMap();
                    UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.DisableButtons();
                    break;
                }
            case UIPlayingTutorialStep.Step_RidingHorse:
                {
                    // buttonEnable stays false here, so Update does not re-feed forward input
                    // while sprint is held. Only the common UI, horse and sprint buttons are
                    // re-enabled, and the minimap stays locked.
                    DisableButtons();
                    UI_Manage.GetInstance().uiCommon.EnableButtons();
                    UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.DisableButtons();
                    uiWeaponCtrl.gameObject.SetActiveRecursively(true);
                    uiWeaponCtrl.Show(this);
                    uiWeaponCtrl.DisableButtons();
                    ObjectShootAndReload.active = true;
                    objectButtonsForTutorial.active = true;
                    ObjectShootAndReload.active = true;
                    buttonShoot.gameObject.SetActiveRecursively(true);
                    buttonHorse.gameObject.SetActiveRecursively(true);
                    buttonHorse.isEnabled = true;
                    buttonHorseSprint.isEnabled = true;
                    buttonStore.gameObject.SetActiveRecursively(true);
                    break;
                }
            case UIPlayingTutorialStep.Step_WalkingToTown:
                {
                    // Leaves the HUD and clears horse, stick and shoot input, so nothing held
                    // during the tutorial keeps driving the player.
                    Hide(null);
                    gameObject.SetActiveRecursively(false);
                    InputPool.ClearHorseButtons();
                    InputPool.ClearRockButton();
                    InputPool.buttonShootPressing = false;
                    break;
                }
        }
        buttonMission.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// videoId is not used; each call grants 20 gems, saves the new total and refreshes the money
    /// display.
    /// </summary>
    public void VideoCallBack(int videoId)
    {
        Adunion4Unity.Instance.ShowVideoRewardDlg(20);
        GameDataSave.AddGem(20);
        GameDataSave.SaveGem(GameDataSave.Gem);
        UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
    }

    /// <summary>
    /// Used only inside SetUIFollowTarget, so several collider types can share one button sprite,
    /// and RideHorse and GetOnHorse stay separate images.
    /// </summary>
    private enum UIFollowButtonType
    {
        Talk,
        Transmit,
        OpenDoor,
        GetOnHorse,
        ShootingPractice,
        QuickDraw,
        Dart,
        TwentyOne,
        RideHorse,
        GoInCave
    }
	
}
