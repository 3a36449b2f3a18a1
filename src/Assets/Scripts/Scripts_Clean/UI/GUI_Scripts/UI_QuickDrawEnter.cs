/*
 * Bet selection window shown before a quick-draw game. Show sets the time scale to 0, resets the
 * bet to initBet, refreshes the labels and unlocks the buttons. All four buttons share
 * ButtonOnClicked, which tells them apart by GameObject. Add and sub change the bet by addNum
 * within [minBet, maxBet]. Accept deducts the bet from the saved gem or gold and starts the game,
 * or opens the store when the balance is short. Back hides the quick-draw UI and leaves the game.
 * The parent UI_QuickDraw passed to Show is needed by both back and accept.
 */
using UnityEngine;

public class UI_QuickDrawEnter : MonoBehaviour
{
    public UI_AnimationCtrl uiAnimationCtrl;

    private UI_QuickDraw uiQuickDraw;

    public UIButton buttonBack;
    public UIButton buttonAccept;
    public UIButton buttonSub;
    public UIButton buttonAdd;

    public UILabel lBetNum;
    public UISprite sBetType;

    private bool buttonEnable = true;
    public PriceType priceType = PriceType.Gold;

    public int initBet = 100;
    public int minBet = 50;
    public int maxBet = 500;
    public int addNum = 50;

    /// <summary>
    /// Current bet; reset to initBet on every Show, and kept within range only by the add and sub
    /// clamps.
    /// </summary>
    private int curBet = 100;
    // Use this for initialization
    void Start()
    {
        // Handlers are registered once, in Start, rather than on each Show.
        UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonAccept.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonSub.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonAdd.gameObject).onClick = ButtonOnClicked;
    }

    public void Show(UI_QuickDraw _uiSP)
    {
        GameCtrl.SetTimeScale(0);
        uiQuickDraw = _uiSP;
        gameObject.SetActiveRecursively(true);
        curBet = initBet;
        UpdateBet();
        EnableButtons();
        // AnimationOutFinished is handed to the animation controller together with the show
        // animation.
        uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale
            , null, AnimationOutFinished);
    }

    /// <summary>
    /// With enforce true the window is deactivated at once; otherwise the controller is asked to
    /// hide it with animation.
    /// </summary>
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
        buttonBack.isEnabled = true;
        buttonAccept.isEnabled = true;
        buttonSub.isEnabled = true;
        buttonAdd.isEnabled = true;
    }

    public void DisableButtons()
    {
        buttonEnable = false;
        buttonBack.isEnabled = false;
        buttonAccept.isEnabled = false;
        buttonSub.isEnabled = false;
        buttonAdd.isEnabled = false;
    }
    /// <summary>
    /// Escape behaves like Back, but only while the back button's object is active.
    /// </summary>
    public void KeyEscapeClicked()
    {
        if (buttonBack.gameObject.active)
        {
            ButtonOnClicked(buttonBack.gameObject);
        }
    }
    private void ButtonOnClicked(GameObject button)
    {
        if (button == buttonBack.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_close);
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_QuickDraw_Hide, null);
            UI_Manage.GetInstance().uiCommon.Hide(UICommonType.Coin_Gem);
            // Only a PlayingUI caller has its common bar and buttons restored; other callers get
            // nothing extra.
            switch (uiQuickDraw.uiPara.whichCallMe)
            {
                case UIWindows.PlayingUI:
                    UI_Manage.GetInstance().uiPlayingUICreator.ShowUICommon();
                    UI_Manage.GetInstance().uiPlayingUICreator.EnableButtons();
                    break;
            }
            GameCtrl.GetInstance().QdGameOverLeave();
        }
        else if (button == buttonAccept.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
            AcceptDrawGame();
        }
        else if (button == buttonAdd.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
            // Example: with addNum 50, a bet of 500 rises to 550 and clamps back to 500; on the
            // sub branch, a bet of 50 falls to 0 and clamps back to 50.
            curBet = Mathf.Clamp(curBet + addNum, minBet, maxBet);
            UpdateBet();
        }
        else if (button == buttonSub.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
            curBet = Mathf.Clamp(curBet - addNum, minBet, maxBet);
            UpdateBet();
        }
    }

    /// <summary>
    /// The currency sprite follows priceType; a price type other than Gem or Gold leaves the sprite
    /// unchanged.
    /// </summary>
    public void UpdateBet()
    {
        switch (priceType)
        {
            case PriceType.Gem:
                sBetType.spriteName = MyString.CommonGemName;
                break;
            case PriceType.Gold:
                sBetType.spriteName = MyString.CommonGoldName;
                break;
        }
        lBetNum.text = curBet.ToString();
    }

    /// <summary>
    /// With too little balance, the store opens, nothing is deducted and the buttons stay enabled.
    /// Otherwise the bet is deducted, the buttons are locked, the money display is refreshed, the
    /// game starts and an analytics event is logged for the current scene.
    /// </summary>
    void AcceptDrawGame()
    {
        int hasNumber = 0;
        switch (priceType)
        {
            case PriceType.Gem:
                hasNumber = GameDataSave.Gem;
                // A balance equal to the bet is enough: 100 gold with a bet of 100 proceeds and
                // leaves 0.
                if (hasNumber < curBet)
                {
                    uiQuickDraw.CommonButtonClicked(UICommonButtons.GemAdd);
                    return;
                }
                GameDataSave.AddGem(-curBet);
                break;
            case PriceType.Gold:
                hasNumber = GameDataSave.Gold;
                if (hasNumber < curBet)
                {
                    uiQuickDraw.CommonButtonClicked(UICommonButtons.GoldAdd);
                    return;
                }
                GameDataSave.AddGold(-curBet);
                break;
        }
        uiQuickDraw.DisableButtons();
        UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
        GameCtrl.GetInstance().AcceptDrawGame();
        switch (GameSceneCtrl.GetCurrentScene())
        {
            case GameScenes.NoviceVillage:
                AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.draw_gamea_play);
                break;
            case GameScenes.Canyon:
                AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.draw_gameb_play);
                break;
            case GameScenes.Mine:
                AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.draw_gamec_play);
                break;
        }
    }

    public int GetBetNumber()
    {
        return curBet;
    }

    public PriceType GetBetType()
    {
        return priceType;
    }
}
