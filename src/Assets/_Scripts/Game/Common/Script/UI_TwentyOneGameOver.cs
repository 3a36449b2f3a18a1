/*
 * Result panel shown after a blackjack round. Show first runs UpdateState, which credits
 * TwentyOneCtrl.WinNumber to the bet currency (boosted by the player's gold bonus for gold),
 * refreshes the money bar, bumps daily mission, achievement and mission counters, and picks title,
 * text and sound from the round result. It then enables buttons, animates in, registers an escape
 * handler and may start delayed coroutines for a free reward prompt or a full screen ad. Leave
 * ends the game through GameCtrl; Retry hides the panel and sends a retry message to the player
 * controller.
 */
using System.Collections;
using UnityEngine;

public class UI_TwentyOneGameOver : MonoBehaviour
{
    public UI_AnimationCtrl uiAnimationCtrl;
    private UI_TwentyOnePlaying uiTwentyOne;

    public UIButton buttonLeave;
    public UIButton buttonRetry;

    public UILabel lBetNum;
    public UISprite sBetType;

    public UILabel lWinNum;
    public UISprite sWinType;

    public UISprite sTitle;
    public UILabel lDescribe;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(buttonLeave.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonRetry.gameObject).onClick = ButtonOnClicked;
    }

    private bool buttonEnable = true;


    public void Show(UI_TwentyOnePlaying _uiSP)
    {
		AdVedioCallBack.Instance.ShowDelayFullScreen ("12");
        this.uiTwentyOne = _uiSP;

        this.gameObject.SetActiveRecursively(true);

        // UpdateState credits the winnings, so each Show call pays out once; showing twice for one
        // round pays twice.
        this.UpdateState();
        this.EnableButtons();

        this.uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);
        UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);

        // Free reward check runs only on very weak phones, when the server time is ready and the
        // last free reward day differs from today, or when fewer than two free rewards were taken.
        if (GameSystemSetting.IsVeryBadPhone()) {
            if ((MathfVec.ServeTimeReady() && GameDataSave.LastFreeRewardDay != MathfVec.GetServeDayTime()) || GameDataSave.FreeRewardTimes < 2) {
                StartCoroutine(WaitingToFreeReward());
            }
        }


        // The static counter survives across panels and rounds; from the fourth finished game on,
        // if a full screen ad can show, it is shown after a short delay.
        TwentyOnFinishedTimesForAds++;
        if (TwentyOnFinishedTimesForAds >= 4 && AndroidUnityInteract.CanShowFullScreen()) {
            StartCoroutine(WaitingToShowAds());
        }
    }
    private float startTime;
    /// <summary>
    /// Waits one second of real time, which the time scale does not affect, then offers the free
    /// reward only if gold is 100 or less at that moment.
    /// </summary>
    IEnumerator WaitingToFreeReward()
    {
        startTime = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup - startTime < 1.0f) {
            yield return null;
        }
        if (GameDataSave.Gold <= 100) {
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_FreeReward_Show);
        }
    }

    IEnumerator WaitingToShowAds()
    {
        startTime = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup - startTime < 0.1f) {
            yield return null;
        }
        // The counter is reset only when the ad is requested, so if CanShowFullScreen was false
        // the count keeps rising and the check repeats next game.
        TwentyOnFinishedTimesForAds = 0;
        AndroidUnityInteract.showFullScreenSmall();
    }

    public void KeyEscapeClicked()
    {
        // Escape only closes a small full screen ad when one is showing; it never leaves the
        // panel.
        if (AndroidUnityInteract.isFullScreenSmallShowing()) {
            AndroidUnityInteract.hideFullScreenSmall();
        }
    }

    public void Hide(bool enforce)
    {
        // Pops the escape handler pushed in Show; enforce deactivates at once without the out
        // animation.
        UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);

        if (enforce) {
            AnimationOutFinished();
        }
        else {
            this.uiAnimationCtrl.Hide(false);
        }
    }

    public void AnimationOutFinished()
    {
        this.gameObject.SetActiveRecursively(false);
    }

    public void EnableButtons()
    {
        buttonEnable = true;
        this.buttonLeave.isEnabled = true;
        this.buttonRetry.isEnabled = true;
    }

    public void DisableButtons()
    {
        buttonEnable = false;
        this.buttonLeave.isEnabled = false;
        this.buttonRetry.isEnabled = false;
    }

    public static int TwentyOnFinishedTimesForAds = 0;

    void ButtonOnClicked(GameObject button)
    {
        // Time scale is set back to 1 for both choices.
        GameCtrl.SetTimeScale(1.0f);
        if (button == buttonLeave.gameObject) {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
            GameCtrl.GetInstance().TwentyOneGameOverLeave();
        }
        else if (button == buttonRetry.gameObject) {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
            this.Hide(false);

            MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_pCtrlPlayer.ID(), FSMMessageType.MyCtrl_TwentyOneRetry);
        }
    }

    void UpdateState()
    {
        // The currency credited comes from the creator's bet type, while the icons below use the
        // playing panel's bet type.
        PriceType myBet = UI_Manage.GetInstance().uiTwentyOneCreator.GetBetType();
        switch (myBet) {
            case PriceType.Gem:
                GameDataSave.AddGem(TwentyOneCtrl.WinNumber);
                break;
            case PriceType.Gold:
                if (GameCtrl.GetInstance() != null) {
                    float multi = GameCtrl.GetInstance().m_pCtrlPlayer.m_dMyCtrlPlayerData.m_dPropertyAdd.GetMoreGold;
                    // The gold bonus adds a truncated fraction of the win: WinNumber 200 with
                    // multi 0.5 becomes 300. It writes back into TwentyOneCtrl.WinNumber, so the
                    // label and mission counts show the boosted value; gems get no bonus.
                    if (multi > float.Epsilon) {
                        TwentyOneCtrl.WinNumber += (int)(multi * TwentyOneCtrl.WinNumber);
                    }
                }
                GameDataSave.AddGold(TwentyOneCtrl.WinNumber);
                break;
        }
        UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();

        myBet = uiTwentyOne.GetBetType();
        switch (myBet) {
            case PriceType.Gem:
                sBetType.spriteName = MyString.CommonGemName;
                sWinType.spriteName = MyString.CommonGemName;
                break;
            case PriceType.Gold:
                sBetType.spriteName = MyString.CommonGoldName;
                sWinType.spriteName = MyString.CommonGoldName;
                break;
        }

        lBetNum.text = TwentyOneCtrl.BetNumber.ToString();
        lWinNum.text = TwentyOneCtrl.WinNumber.ToString();

        // A payout equal to the stake plays the win sound; only a smaller payout plays the lose
        // sound.
        if (TwentyOneCtrl.WinNumber >= TwentyOneCtrl.BetNumber) {
            AudioController.GetInstance().PlaySound(AudioName.win);
        }
        else {
            AudioController.GetInstance().PlaySound(AudioName.lose);
        }

        DailyMissionLoader.GetDailyMissionRealtimeData().hasPlayBlackjack++;
        UI_Manage.GetInstance().uiPlayingUICreator.CheckButtonMissionScale();

        AchievementLoader.GetAchievementRealtimeData().play_blackjack_num++;

        // Every finished game counts as played; only a player blackjack also counts toward the
        // blackjack achievement.
        if (TwentyOneCtrl.GetTwentyOneVSresult() == TwentyOneVSresult.PlayerBlackJack) {
            AchievementLoader.GetAchievementRealtimeData().get_blackjack_num++;
        }


        if (MissionCtrl.GetInstance() != null) {
            MissionCtrl.GetInstance().m_dMissionSpecialData.AddWinGoldNumber(TwentyOneCtrl.WinNumber);
            MissionCtrl.GetInstance().m_dMissionSpecialData.AddFinishRound(1, false);
        }


        // Only the three player win results send the mission win message; each result sets its own
        // title sprite and text, and MakePixelPerfect resizes the sprite after each swap.
        switch (TwentyOneCtrl.GetTwentyOneVSresult()) {
            case TwentyOneVSresult.PlayerBlackJack:
            case TwentyOneVSresult.DealerBust:
            case TwentyOneVSresult.PlayerWin:

                if (GameCtrl.GetInstance() != null) {
                    MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_MissionEntity.ID(),
                         FSMMessageType.Mission_SmallGameWin, MiniGameType.TwentyOne);

                }
                sTitle.spriteName = "UI_YouWin";
                sTitle.MakePixelPerfect();
                lDescribe.text = "打得不错，牛仔，这是你的奖品！";
                AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.blackjack_game_win, 1);
                break;

            case TwentyOneVSresult.DealerBlackJack_NoIns:
            case TwentyOneVSresult.PlayerBust:
            case TwentyOneVSresult.DealerWin:
                sTitle.spriteName = "UI_YouLose";
                sTitle.MakePixelPerfect();
                lDescribe.text = "只差一点点，再试一次！";
                AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.blackjack_game_lose, 1);
                break;
            case TwentyOneVSresult.DealerBlackJack_BuyedIns:
                sTitle.spriteName = "UI_Insuranced";
                sTitle.MakePixelPerfect();
                lDescribe.text = "唷！运气不好，再试一次！";
                AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.blackjack_game_insurance, 1);
                break;
            case TwentyOneVSresult.NoBodyWin:
                sTitle.spriteName = "UI_YouPush";
                sTitle.MakePixelPerfect();
                lDescribe.text = "无人获胜，再试一次！";
                AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.blackjack_game_push, 1);
                break;
        }
    }
}
