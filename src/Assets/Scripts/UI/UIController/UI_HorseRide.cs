/*
 * Hosts the horse-ride mini-game's bet, riding and game-over sub-panels and shows one at a time
 * according to a UIHrPara. Show pauses time, stores the parameter and calls SetCurrentWindow,
 * which hides the whole hierarchy and then opens the chosen panel. Hide restores time scale 1 and
 * closes whichever panels are still active. The remaining methods relay button state, ride timing,
 * the chosen bet and the Ready/Go hints to the sub-panels.
 */
using UnityEngine;


/// <summary>
/// Names the sub-panel to show and the window that requested the horse-ride UI; the bet panel reads
/// whichCallMe to decide what to restore when the player leaves.
/// </summary>
public class UIHrPara
{
    public HorseRideWindows showWhich;
    public UIWindows whichCallMe;

    public UIHrPara()
    {
    }

    public UIHrPara(HorseRideWindows _windows, UIWindows _whichCall)
    {
        showWhich = _windows;
        whichCallMe = _whichCall;
    }
}

public class UI_HorseRide : MonoInstance<UI_HorseRide>, UIBase
{
    public UI_HorseRideEnter uiHrReady;
    public UI_HorseRideRiding uiHrRiding;
    public UI_HorseRideGameOver uiHrGameOver;
    public UI_WordsHintAlpha uiReady;
    public UI_WordsHintAlpha uiGo;

    private bool hasSetScale = false;

    [HideInInspector]
    public UIHrPara uiPara = new UIHrPara();

    private bool buttonEnable = true;
    void Update()
    {
        if (!buttonEnable)
            return;
    }

    public void KeyEscapeClicked()
    {
        // Escape is routed to the sub-panel named by uiPara and is ignored while this object is
        // inactive.
        if (this.gameObject.active)
        {
            switch (uiPara.showWhich)
            {
                case HorseRideWindows.Ready2Enter:
                    uiHrReady.KeyEscapeClicked();
                    break;
                case HorseRideWindows.Riding:
                    uiHrRiding.KeyEscapeClicked();
                    break;
                case HorseRideWindows.GameOver:
                    uiHrGameOver.KeyEscapeClicked();
                    break;
            }
        }
    }

    public void SetCurrentWindow(HorseRideWindows window, UIWindows whichCallMe)
    {
        uiPara.showWhich = window;
        uiPara.whichCallMe = whichCallMe;
        // Deactivating the hierarchy and then reactivating only the root hides all three
        // sub-panels, so only the one opened below is visible.
        this.gameObject.SetActiveRecursively(false);
        this.gameObject.active = true;
        switch (uiPara.showWhich)
        {
            case HorseRideWindows.Ready2Enter:
                // The coin/gem bar appears only with the bet panel, and CommonButtonClicked
                // handles its add buttons.
                UI_Manage.GetInstance().uiCommon.Show(UICommonType.Coin_Gem, CommonButtonClicked);
                uiHrReady.Show(this);
                break;
            case HorseRideWindows.Riding:
                uiHrRiding.Show(this);
                break;
            case HorseRideWindows.GameOver:
                uiHrRiding.Hide();
                uiHrGameOver.Show(this);
                break;
        }
    }

    public void Show(object param)
    {
        if (!hasSetScale)
        {
            this.transform.localScale = Vector3.one;
            hasSetScale = true;
        }
        GameCtrl.SetTimeScale(0);
        // param must be a UIHrPara; any other type throws at this cast.
        uiPara = (UIHrPara)(param);
        this.gameObject.SetActiveRecursively(false);
        this.gameObject.active = true;
        SetCurrentWindow(uiPara.showWhich, uiPara.whichCallMe);
        UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
    }


    /// <summary>
    /// Hide not like other Windows, because it has 3 states that shows individually, 
    /// but MainCtrl can only has 1 state, so when show one window , it hides other two window<see cref="SetCurrentWindow"/>
    /// So a button will makes the lst state hide. this no need to set isActive false. just wait to be set by SetCurrentWindow.
    /// </summary>
    public void Hide(object param)
    {
        GameCtrl.SetTimeScale(1);
        UI_Manage.GetInstance().uiCommon.Hide(UICommonType.Coin_Gem);
        UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
        // In the bet and game-over states, the panel that was showing is animated out and any
        // other active panel is closed. If the expected panel was already inactive, the whole
        // hierarchy is switched off at once. In the riding state there is no out animation here,
        // so everything is deactivated immediately.
        switch (uiPara.showWhich)
        {
            case HorseRideWindows.Ready2Enter:
                if (uiHrReady.gameObject.active)
                    uiHrReady.Hide(null);
                else
                    this.gameObject.SetActiveRecursively(false);
                if (uiHrGameOver.gameObject.active)
                    uiHrGameOver.Hide(true);

                if (uiHrRiding.gameObject.active)
                    uiHrRiding.Hide();
                break;
            case HorseRideWindows.Riding:
                this.gameObject.SetActiveRecursively(false);
                break;
            case HorseRideWindows.GameOver:

                if (uiHrGameOver.gameObject.active)
                    uiHrGameOver.Hide(false);
                else
                    this.gameObject.SetActiveRecursively(false);

                if (uiHrReady.gameObject.active)
                    uiHrReady.Hide(true);
                if (uiHrRiding.gameObject.active)
                    uiHrRiding.Hide();
                break;
        }
    }

    public void EnableButtons()
    {
        buttonEnable = true;
        uiHrReady.EnableButtons();
        uiHrRiding.EnableButtons();
        uiHrGameOver.EnableButtons();
    }

    public void DisableButtons()
    {
        buttonEnable = false;
        uiHrReady.DisableButtons();
        uiHrRiding.DisableButtons();
        uiHrGameOver.DisableButtons();
    }

    /// <summary>
    /// Ride timing, arrival and sprint updates are all delegated to the riding panel.
    /// </summary>
    public void StartRideTime()
    {
        uiHrRiding.StartRideTime();
    }

    public float GetCostTime()
    {
        return uiHrRiding.GetCostTime();
    }

    public void ArriveDestination()
    {
        uiHrRiding.ArriveDestination();
    }

    public void CommonButtonClicked(UICommonButtons button)
    {
        switch (button)
        {
            case UICommonButtons.GemAdd:
				// Both add buttons open the store for the matching currency, tagged with
				// HorseRideUI as the requesting window.
				UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gem,UIWindows.HorseRideUI));
                break;
            case UICommonButtons.GoldAdd:
				UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gold,UIWindows.HorseRideUI));
                break;
        }
    }

    /// <summary>
    /// Bet type and amount come from the bet panel, which holds curBet from its Show until the ride
    /// starts.
    /// </summary>
    public PriceType GetBetType()
    {
        return uiHrReady.GetBetType();
    }

    public int GetBetNumber()
    {
        return uiHrReady.GetBetNumber();
    }

    public void SetCurrentHorseSprint(float length)
    {
        uiHrRiding.SetCurrentHorseSprint(length);
    }

    public void ShowReady()
    {
        uiReady.PlayAppearAni("Ready",0.8f);
    }

    public void ShowGo()
    {
        uiGo.PlayAppearAni("Go!", 0.5f);
    }
}
