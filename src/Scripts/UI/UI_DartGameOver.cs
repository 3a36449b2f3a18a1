/*
 * Game-over window of the dart game. On Show it pays out DartCtrl.winNumber in the bet currency,
 * fills the bet, win, title and description labels, updates mission and achievement data, and
 * plays a win or lose sound. Leave ends the dart game through GameCtrl. Retry hides this window,
 * switches UI_Dart back to the entry window and calls DartGameOverRetry. Both buttons first set
 * time scale back to 1. After showing, a free-reward offer may open after one real-time second,
 * and a small full-screen ad after 0.1 s, governed by a static counter.
 */
using System.Collections;
using UnityEngine;

public class UI_DartGameOver : MonoBehaviour
{
    public UI_AnimationCtrl uiAnimationCtrl;
    private UI_Dart uiDart;
    public UIButton buttonLeave;
    public UIButton buttonRetry;
    public UILabel lBetNum;
    public UISprite sBetType;
    public UILabel lWinNum;
    public UISprite sWinType;
    public UILabel lTitle;
    public UILabel lDescribe;
    private bool buttonEnable = true;
    /// <summary>
    /// Start time for the wait coroutines, measured with realtimeSinceStartup so the waits advance
    /// while time scale is 0.
    /// </summary>
    private float startTime;
    /// <summary>
    /// Shared by all instances: counts finished mini-games and is reset to 0 when the small ad is
    /// shown.
    /// </summary>
    public static int MiniGameFinishedTimesForAds;

    public void AnimationOutFinished()
    {
        base.gameObject.SetActiveRecursively(false);
    }

    private void ButtonOnClicked(GameObject button)
    {
        // Both buttons unpause the game that UI_Dart paused.
        GameCtrl.SetTimeScale(1f);
        if (button == this.buttonLeave.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
            GameCtrl.GetInstance().DartGameOverLeave();
        }
        else if (button == this.buttonRetry.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
            // Animated hide, so this window fades out while the entry window comes up.
            this.Hide(false);
            this.uiDart.SetCurrentWindow(DartWindows.Ready2Enter, UIWindows.DartUI);
            GameCtrl.GetInstance().DartGameOverRetry();
        }
    }

    /// <summary>
    /// The daily, achievement and mission-win updates count only a game that was not given up. The
    /// round report and the win-gold and finish-round data are recorded either way. Finishing in
    /// round 2 also raises finish_dart_in_2_round; finishing in round 3 does not.
    /// </summary>
    private void CheckMission()
    {
        if (!DartCtrl.GiveUp)
        {
            DailyMissionLoader.GetDailyMissionRealtimeData().hasPlayDart++;
            UI_Manage.GetInstance().uiPlayingUICreator.CheckButtonMissionScale();
            AchievementLoader.GetAchievementRealtimeData().play_dart_num++;
            if (DartCtrl.currentRound <= 2)
            {
                AchievementLoader.GetAchievementRealtimeData().finish_dart_in_2_round++;
            }
        }
        AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.dart_game_result, DartCtrl.currentRound);
        if (MissionCtrl.GetInstance() != null)
        {
            MissionCtrl.GetInstance().m_dMissionSpecialData.AddWinGoldNumber(DartCtrl.winNumber);
            MissionCtrl.GetInstance().m_dMissionSpecialData.AddFinishRound(DartCtrl.currentRound, true);
        }
        if (!DartCtrl.GiveUp && (null != GameCtrl.GetInstance()) && (null != MissionCtrl.GetInstance()))
        {
            // The win message needs a finished game and both GameCtrl and MissionCtrl present.
            MissionCtrl.GetInstance().m_dMissionData.DartFinishMinRound = DartCtrl.currentRound;
            MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_MissionEntity.ID(), FSMMessageType.Mission_SmallGameWin, MiniGameType.Dart);
        }
    }

    public void DisableButtons()
    {
        this.buttonEnable = false;
        this.buttonLeave.isEnabled = false;
        this.buttonRetry.isEnabled = false;
    }

    public void EnableButtons()
    {
        this.buttonEnable = true;
        this.buttonLeave.isEnabled = true;
        this.buttonRetry.isEnabled = true;
    }

    public void Hide(bool enforce)
    {
        if (enforce)
        {
            this.AnimationOutFinished();
        }
        else
        {
            this.uiAnimationCtrl.Hide(false);
        }
    }

    /// <summary>
    /// Escape does nothing here; Update handles Escape only for the small ad.
    /// </summary>
    public void KeyEscapeClicked()
    {
    }

    private void Start()
    {
        UIEventListener.Get(this.buttonLeave.gameObject).onClick = new UIEventListener.VoidDelegate(this.ButtonOnClicked);
        UIEventListener.Get(this.buttonRetry.gameObject).onClick = new UIEventListener.VoidDelegate(this.ButtonOnClicked);
    }

    public void Show(UI_Dart _uiSP, UIWindows whichCallMe)
    {
        AdVedioCallBack.Instance.ShowDelayFullScreen("12");
        Debug.Log("+++ UI_DartGameOver.Show()");
        this.uiDart = _uiSP;
        base.gameObject.SetActiveRecursively(true);
        this.UpdateState();
        this.EnableButtons();
        // UpdateState runs before CheckMission, so winNumber already includes any gold bonus when
        // the mission data reads it.
        this.CheckMission();
        this.uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, new UI_AnimationCtrl.AnimationOutFinishListener(this.AnimationOutFinished));
        if (GameSystemSetting.IsVeryBadPhone())
        {
            // On phones flagged by IsVeryBadPhone, the free-reward wait starts when server time is
            // ready and the last free reward fell on another day, or when fewer than 2 free
            // rewards are recorded.
            if ((MathfVec.ServeTimeReady() && (GameDataSave.LastFreeRewardDay != MathfVec.GetServeDayTime())) || (GameDataSave.FreeRewardTimes < 2))
            {
                base.StartCoroutine(this.WaitingToFreeReward());
            }
        }
        MiniGameFinishedTimesForAds++;
        // The counter is incremented first, so the >= 1 test passes on every show and
        // CanShowFullScreen alone decides.
        if ((MiniGameFinishedTimesForAds >= 1) && AndroidUnityInteract.CanShowFullScreen())
        {
            base.StartCoroutine(this.WaitingToShowAds());
        }
    }

    private IEnumerator WaitingToFreeReward()
    {
        this.startTime = Time.realtimeSinceStartup;
        // Waits 1 s of real time, since scaled time is held at 0 while this window is up.
        while ((Time.realtimeSinceStartup - this.startTime) < 1f)
        {
            yield return null;
        }
        // The offer opens only if the player has 100 gold or less after the payout.
        if (GameDataSave.Gold <= 100)
        {
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_FreeReward_Show, null);
        }
    }

    private IEnumerator WaitingToShowAds()
    {
        this.startTime = Time.realtimeSinceStartup;
        while ((Time.realtimeSinceStartup - this.startTime) < 0.1f)
        {
            yield return null;
        }
        MiniGameFinishedTimesForAds = 0;
        AndroidUnityInteract.showFullScreenSmall();
    }

    /// <summary>
    /// Escape closes the small full-screen ad while it is showing; this is checked every frame
    /// while the window is active.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && AndroidUnityInteract.isFullScreenSmallShowing())
        {
            AndroidUnityInteract.hideFullScreenSmall();
        }
    }

    /// <summary>
    /// The icons take the currency from UI_Dart, while the payout reads it from uiDartCreator.
    /// </summary>
    private void UpdateState()
    {
        switch (this.uiDart.GetBetType())
        {
            case PriceType.Gold:
                this.sBetType.spriteName = MyString.CommonGoldName;
                this.sWinType.spriteName = MyString.CommonGoldName;
                break;

            case PriceType.Gem:
                this.sBetType.spriteName = MyString.CommonGemName;
                this.sWinType.spriteName = MyString.CommonGemName;
                break;
        }
        switch (UI_Manage.GetInstance().uiDartCreator.GetBetType())
        {
            case PriceType.Gold:
                if (null != GameCtrl.GetInstance())
                {
                    float moreGold = GameCtrl.GetInstance().m_pCtrlPlayer.m_dMyCtrlPlayerData.m_dPropertyAdd.GetMoreGold;
                    if (moreGold > float.Epsilon)
                    {
                        // The gold bonus adds a truncated fraction of the win: with GetMoreGold
                        // 0.25 and a win of 130, the result is 130 + (int)32.5 = 162. The value is
                        // written back to DartCtrl.winNumber, so the label shows it; gems get no
                        // bonus.
                        DartCtrl.winNumber += (int) (moreGold * DartCtrl.winNumber);
                    }
                }
                GameDataSave.AddGold(DartCtrl.winNumber);
                break;

            case PriceType.Gem:
                GameDataSave.AddGem(DartCtrl.winNumber);
                break;
        }
        UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
        this.lBetNum.text = DartCtrl.betNumber.ToString();
        this.lWinNum.text = DartCtrl.winNumber.ToString();
        // A win equal to the bet plays the win sound.
        if (DartCtrl.winNumber >= DartCtrl.betNumber)
        {
            AudioController.GetInstance().PlaySound(AudioName.win, 1f);
        }
        else
        {
            AudioController.GetInstance().PlaySound(AudioName.lose, 1f);
        }
        // The texts are chosen in this order: give-up first, then single player, then the winning
        // side in two-player games, falling back to the single-player text when neither side's
        // finish state is set.
        if (DartCtrl.GiveUp)
        {
            this.lTitle.text = "游戏结束";
            this.lDescribe.text = "你放弃了游戏！这是你的奖励！";
        }
        else if (!DartCtrl.IsDoublePlayer())
        {
            this.lTitle.text = "飞镖";
            this.lDescribe.text = "你在" + DartCtrl.currentRound.ToString() + "回合内完成！这是你的奖励！";
        }
        else
        {
            switch (DartCtrl.currentScoreState)
            {
                case DartScoreState.red_Game_Finish:
                    this.lTitle.text = "玩家1获胜";
                    this.lDescribe.text = "玩家1在" + DartCtrl.currentRound.ToString() + "回合内完成！这是你的奖励！";
                    break;

                case DartScoreState.blue_Game_Finish:
                    this.lTitle.text = "玩家2获胜";
                    this.lDescribe.text = "玩家2在" + DartCtrl.currentRound.ToString() + "回合内完成！这是你的奖励！";
                    break;

                default:
                    this.lTitle.text = "飞镖";
                    this.lDescribe.text = "你在" + DartCtrl.currentRound.ToString() + "回合内完成！这是你的奖励！";
                    break;
            }
        }
    }
}
