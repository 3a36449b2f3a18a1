/*
 * Lets the player step a horse-ride bet in fixed increments within a range, then either leave or
 * pay and start the ride. Show resets the bet and animates the panel in. Accepting checks the
 * balance of the chosen currency and deducts the stake, then disables the parent's buttons and
 * tells GameCtrl to start; if the balance is too low, the store opens instead. The parent
 * UI_HorseRide reads the chosen bet through GetBetType and GetBetNumber.
 */
using UnityEngine;

public class UI_HorseRideEnter : MonoBehaviour
{
    public UI_AnimationCtrl uiAnimationCtrl;
    private UI_HorseRide uiHorseRide;
    public UIButton buttonBack;
    public UIButton buttonAccept;
    public UIButton buttonSub;
    public UIButton buttonAdd;
    public UILabel lBetNum;
    public UISprite sBetType;

    private bool buttonEnable = true;

    public PriceType priceType = PriceType.Gold;
    /// <summary>
    /// Show starts each bet at initBet, and the add and subtract buttons move it by addNum, clamped
    /// to the range minBet to maxBet.
    /// </summary>
    public int initBet=100;
    public int minBet=50;
    public int maxBet = 500;
    public int addNum = 50;
    private int curBet = 100;
    void Start()
    {
        UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonAccept.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonSub.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonAdd.gameObject).onClick = ButtonOnClicked;
    }

    public void Show(UI_HorseRide _uiSP)
    {
        GameCtrl.SetTimeScale(0);
        this.gameObject.SetActiveRecursively(true);
        uiHorseRide = _uiSP;
        // The bet restarts at initBet on every Show, so a previous session's choice is not carried
        // over.
        curBet = initBet;
        UpdateBet();
        EnableButtons();
        uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);
    }

    public void Hide(object param)
    {
        uiAnimationCtrl.Hide(false);
    }

    public void AnimationOutFinished()
    {
        this.gameObject.SetActiveRecursively(false);
    }

    public void EnableButtons()
    {
        buttonEnable = true;
        buttonBack.isEnabled = true;
        buttonAccept.isEnabled = true;
        buttonSub.isEnabled = true;
        buttonAdd.isEnabled = true;
        UI_Manage.GetInstance().uiCommon.EnableButtons();
    }

    public void DisableButtons()
    {
        buttonEnable = false;
        buttonBack.isEnabled = false;
        buttonAccept.isEnabled = false;
        buttonSub.isEnabled = false;
        buttonAdd.isEnabled = false;
    }

    public void KeyEscapeClicked()
    {
        if (buttonBack.gameObject.active)
        {
            ButtonOnClicked(buttonBack.gameObject);
        }
    }

    void ButtonOnClicked(GameObject button)
    {
        if (button == buttonBack.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_close, 1f);
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_HorseRide_Hide, null);//直接关闭，UI上跳动画不要了
            UI_Manage.GetInstance().uiCommon.Hide(UICommonType.Coin_Gem);
            // Only a PlayingUI caller gets its minimap, common bar and buttons restored; other
            // callers get nothing back here.
            switch (uiHorseRide.uiPara.whichCallMe)
            {
                case UIWindows.PlayingUI:
                    UI_Manage.GetInstance().uiPlayingUICreator.ShowMiniMap();
                    UI_Manage.GetInstance().uiPlayingUICreator.ShowUICommon();
                    UI_Manage.GetInstance().uiPlayingUICreator.EnableButtons();
                    break;
            }
            GameCtrl.GetInstance().HrGameOverLeave();
        }
        else if (button == buttonAccept.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
            AcceptDrawGame();
        }
        else if (button == buttonAdd.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
            // The bet is clamped after each step. From 100, add gives 150; from 500, add gives
            // 550, which is clamped to 500; from 50, subtract gives 0, which is clamped to 50.
            curBet = Mathf.Clamp(curBet + addNum, minBet, maxBet);
            UpdateBet();
        }
        else if (button == buttonSub.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
            curBet = Mathf.Clamp(curBet - addNum, minBet, maxBet);
            UpdateBet();
        }
    }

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

    private void AcceptDrawGame()
    {
        int hasMoney = 0;
        switch (priceType)
        {
            case PriceType.Gem:
                hasMoney = GameDataSave.Gem;
                // With too little of the currency, the store opens through the parent and nothing
                // is deducted. For example, 80 gold against a 100 bet opens the gold store, while
                // 300 gold drops to 200.
                if (hasMoney < curBet)
                {
                    uiHorseRide.CommonButtonClicked(UICommonButtons.GemAdd);
                    return;
                }
                GameDataSave.AddGem(-curBet);
                break;
            case PriceType.Gold:
                hasMoney = GameDataSave.Gold;
                if (hasMoney < curBet)
                {
                    uiHorseRide.CommonButtonClicked(UICommonButtons.GoldAdd);
                    return;
                }
                GameDataSave.AddGold(-curBet);
                break;
        }
        // Disabling through the parent turns off the buttons of all three sub-panels, so Accept is
        // disabled while the ride starts.
        uiHorseRide.DisableButtons();
        UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
        GameCtrl.GetInstance().AcceptRideGame();
        // An analytics event is counted only for the three listed scenes; any other scene records
        // none.
        switch(GameSceneCtrl.GetCurrentScene())
        {
            case GameScenes.NoviceVillage:
                AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.ride_gamea_play, 1);
                break;
            case GameScenes.Canyon:
                AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.ride_gameb_play, 1);
                break;
            case GameScenes.Mine:
                AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.ride_gamec_play, 1);
                break;
        }
        

    }

    /// <summary>
    /// Read by UI_HorseRide.GetBetNumber; the value is the clamped bet last written to the label.
    /// </summary>
    public int GetBetNumber()
    {
        return curBet;
    }

    public PriceType GetBetType()
    {
        return priceType;
    }
}
