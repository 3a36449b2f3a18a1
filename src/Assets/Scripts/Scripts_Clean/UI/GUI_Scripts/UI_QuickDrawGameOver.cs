/*
 * Results window for a finished quick-draw game. Show sets the time scale to 0 and pays out
 * QuickDrawCtrl.winNumber in the bet's currency, raising gold payouts by the player's GetMoreGold
 * ratio. It also updates labels and audio, records mission, achievement and analytics progress,
 * and can schedule a full-screen ad after a short real-time delay. Leave restores the time scale
 * and exits; Retry hides the window and restarts. The bet type comes from the parent UI_QuickDraw;
 * amounts and round come from static QuickDrawCtrl fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_QuickDrawGameOver : MonoBehaviour
{
    public UI_AnimationCtrl uiAnimationCtrl;

    private UI_QuickDraw uiQuickDraw;

    public UIButton buttonLeave;
    public UIButton buttonRetry;

    public UILabel lBetNum;
    public UISprite sBetType;
    public UILabel lWinNum;
    public UISprite sWinType;
    public UILabel lRound;

    private bool buttonEnable = true;
    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(buttonLeave.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonRetry.gameObject).onClick = ButtonOnClicked;
    }

    // Update is called once per frame
    void Update()
    {
        // Escape hides a showing small full-screen ad, and this check runs whether or not the
        // buttons are locked.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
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

    public void Show(UI_QuickDraw _uiSP)
    {
        AdVedioCallBack.Instance.ShowDelayFullScreen("12");
        Debug.Log("+++ UI_QuickDrawGameOver.Show()");
        GameCtrl.SetTimeScale(0);
        uiQuickDraw = _uiSP;
        gameObject.SetActiveRecursively(true);
        UpdateState();
        EnableButtons();
        CheckMission();

        // The counter is a static field shared through UI_DartGameOver; with a threshold of 1,
        // every finished game qualifies whenever CanShowFullScreen is true.
        UI_DartGameOver.MiniGameFinishedTimesForAds++;
        if (UI_DartGameOver.MiniGameFinishedTimesForAds >= 1
            && AndroidUnityInteract.CanShowFullScreen())
        {
            StartCoroutine(WaitingToShowAds());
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

    /// <summary>
    /// The delay uses realtimeSinceStartup, so it advances even while the time scale is 0.
    /// </summary>
    IEnumerator WaitingToShowAds()
    {
        float startTime = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup - startTime < 0.1f)
        {
            yield return null;
        }
        // The shared counter is reset before the ad is requested.
        UI_DartGameOver.MiniGameFinishedTimesForAds = 0;
        AndroidUnityInteract.showFullScreenSmall();
    }

    /// <summary>
    /// Does nothing; Escape while this window is shown is handled only by the ad check in Update.
    /// </summary>
    public void KeyEscapeClicked()
    { }
    private void ButtonOnClicked(GameObject button)
    {
        if (button == buttonLeave.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
            // Leave restores the time scale before exiting; Retry animates the window out and lets
            // QdGameOverRetry restart.
            GameCtrl.SetTimeScale(1);
            GameCtrl.GetInstance().QdGameOverLeave();
        }
        else if (button == buttonRetry.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
            Hide(false);
            GameCtrl.GetInstance().QdGameOverRetry();
        }
    }

    /// <summary>
    /// Counts the play toward daily missions and achievements, adds the 5-round achievement when
    /// currentRound exceeds 5, and logs the round to analytics for the current scene.
    /// </summary>
    void CheckMission()
    {
        DailyMissionLoader.GetDailyMissionRealtimeData().hasPlayQuickDraw++;
        UI_Manage.GetInstance().uiPlayingUICreator.CheckButtonMissionScale();
        AchievementLoader.GetAchievementRealtimeData().play_draw_num++;
        if (QuickDrawCtrl.currentRound > 5)
        {
            AchievementLoader.GetAchievementRealtimeData().finish_draw_than_5_round++;
        }
        switch (GameSceneCtrl.GetCurrentScene())
        {
            case GameScenes.NoviceVillage:
                AndroidUnityInteract.FlurryTouched(
                    AndroidUnityInteract.FlurryType.draw_gamea_result, QuickDrawCtrl.currentRound);
                break;
            case GameScenes.Canyon:
                AndroidUnityInteract.FlurryTouched(
                    AndroidUnityInteract.FlurryType.draw_gameb_result, QuickDrawCtrl.currentRound);
                break;
            case GameScenes.Mine:
                AndroidUnityInteract.FlurryTouched(
                    AndroidUnityInteract.FlurryType.draw_gamec_result, QuickDrawCtrl.currentRound);
                break;
        }
        // Mission special data is updated whenever MissionCtrl exists; the round count and the
        // small-game win message also require GameCtrl.
        if (MissionCtrl.GetInstance() != null)
        {
            MissionCtrl.GetInstance().m_dMissionSpecialData.AddWinGoldNumber(
                QuickDrawCtrl.winNumber);
            MissionCtrl.GetInstance().m_dMissionSpecialData.AddFinishRound(1,false);
        }
        if (GameCtrl.GetInstance() == null || MissionCtrl.GetInstance() == null)
        {
            return;
        }
        MissionCtrl.GetInstance().m_dMissionData.QuickDrawCurrentRounds
            = QuickDrawCtrl.currentRound;

        MessageDispatcher.Instance.DispatchMsg(-1,
            GameCtrl.GetInstance().m_MissionEntity.ID(),
            FSMMessageType.Mission_SmallGameWin, MiniGameType.QuickDraw);
    }

    /// <summary>
    /// Pays out first and then fills the labels, so the displayed win amount includes any gold
    /// bonus.
    /// </summary>
    void UpdateState()
    {
        switch (uiQuickDraw.GetBetType())
        {
            case PriceType.Gold:
                if (GameCtrl.GetInstance()!=null)
                {
                    float addRadio = GameCtrl.GetInstance().m_pCtrlPlayer.
                        m_dMyCtrlPlayerData.m_dPropertyAdd.GetMoreGold;
                    if (addRadio>float.Epsilon)
                    {
                        // winNumber is changed in place and truncated: 200 with ratio 0.25 becomes
                        // 250, and 130 with ratio 0.25 adds (int)32.5 = 32.
                        QuickDrawCtrl.winNumber += (int)(addRadio * QuickDrawCtrl.winNumber);
                    }
                }
                GameDataSave.AddGold(QuickDrawCtrl.winNumber);
                break;
            case PriceType.Gem:
                GameDataSave.AddGem(QuickDrawCtrl.winNumber);
                break;
        }
        UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();

        switch (uiQuickDraw.GetBetType())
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
        lBetNum.text = QuickDrawCtrl.betNumber.ToString();
        lWinNum.text = QuickDrawCtrl.winNumber.ToString();
        // Displays currentRound minus one, for example 4 shows as 3.
        lRound.text = (QuickDrawCtrl.currentRound - 1).ToString();
        AudioController.GetInstance().ClearMusic(AudioName.game_draw_bgm);
        // Compares the post-bonus win amount with the bet; a tie plays the win sound.
        if (QuickDrawCtrl.winNumber >= QuickDrawCtrl.betNumber)
        {
            AudioController.GetInstance().PlaySound(AudioName.win);
        }
        else
        {
            AudioController.GetInstance().PlaySound(AudioName.
                lose);
        }
    }
}
