/*
 * Hosts the quick-draw mini-game UI: one root object that switches among a bet window, a shooting
 * window and a game-over window, plus animated hint labels. A UIQrPara names the sub-window to
 * show and the window that opened it. Show stores it, sets the time scale to 0 and pushes
 * KeyEscapeClicked onto UI_Manage's escape listeners; Hide sets the time scale back to 1 and pops
 * the same listener, so the two calls belong in pairs. Escape presses, button locking and
 * shooting-indicator calls are forwarded to the sub-windows, and bet queries read the bet window.
 */
using UnityEngine;

/// <summary>
/// Parameter object passed through Show's object argument; Show casts to it, so any other type
/// throws InvalidCastException.
/// </summary>
public class UIQrPara
{
    public QuickDrawWindows showWhich;
    public UIWindows whichCallMe;

    public UIQrPara()
    {
    }

    public UIQrPara(QuickDrawWindows _windows, UIWindows _whichCall)
    {
        showWhich = _windows;
        whichCallMe = _whichCall;
    }
}
 
public class UI_QuickDraw : MonoInstance<UI_QuickDraw>, UIBase
{

    public UI_QuickDrawEnter uiQdReady;
    public UI_QuickDrawShooting uiQdShooting;
    public UI_QuickDrawGameOver uiQdGameOver;
    public UI_WordsHintAlpha uiRounding;
    public UI_WordsHintAlpha uiFire;
    public UI_WordsHintAlpha uiReady;
    public UI_WordsHintAlpha uiTouchResult;
    public UI_WordsHintAlpha uiShootMiss;

    [HideInInspector]
    public UIQrPara uiPara = new UIQrPara();
    private bool buttonEnable = true;

    /// <summary>
    /// Ensures the local scale is forced to one only on the first Show.
    /// </summary>
    private bool hasSetScale = false;

    // Update is called once per frame
    void Update()
    {
        if (!buttonEnable)
        {
            return;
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

        // A null param casts to null, and the next use of uiPara.showWhich then throws.
        uiPara = (UIQrPara)param;
        // Deactivating the whole hierarchy and then reactivating only the root leaves every
        // sub-window hidden until the chosen one shows itself.
        gameObject.SetActiveRecursively(false);
        gameObject.active = true;
        SetCurrentWindow(uiPara.showWhich, uiPara.whichCallMe);
        UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
    }
    /// <summary>
    /// Can switch sub-windows without Show, overwriting uiPara; the Ready2Enter case also shows the
    /// coin/gem bar, with CommonButtonClicked as its handler.
    /// </summary>
    public void SetCurrentWindow(QuickDrawWindows window, UIWindows whichCallMe)
    {
        uiPara.showWhich = window;
        uiPara.whichCallMe = whichCallMe;
        gameObject.SetActiveRecursively(false);
        gameObject.active = true;
        switch (uiPara.showWhich)
        {
            case QuickDrawWindows.Ready2Enter:
                UI_Manage.GetInstance().uiCommon.Show(UICommonType.Coin_Gem
                    , CommonButtonClicked);
                uiQdReady.Show(this);
                break;
            case QuickDrawWindows.Shooting:
                uiQdShooting.Show(this);
                break;
            case QuickDrawWindows.GameOver:
                uiQdGameOver.Show(this);
                break;
        }
    }

    /// <summary>
    /// The sub-windows closed depend on uiPara.showWhich. The current window animates out if it is
    /// active; otherwise the root is deactivated directly. The other windows are closed at once.
    /// </summary>
    public void Hide(object param)
    {
        GameCtrl.SetTimeScale(1);
        UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
        switch (uiPara.showWhich)
        {
            case QuickDrawWindows.Ready2Enter:
                if (uiQdReady.gameObject.active)
                {
                    uiQdReady.Hide(false);
                }
                else
                {
                    gameObject.SetActiveRecursively(false);
                }
                if (uiQdGameOver.gameObject.active)
                {
                    uiQdGameOver.Hide(true);
                }
                if (uiQdShooting.gameObject.active)
                {
                    uiQdShooting.Hide();
                }
                break;
            // In the Shooting state, the whole hierarchy is deactivated at once without any
            // sub-window Hide call.
            case QuickDrawWindows.Shooting:
                gameObject.SetActiveRecursively(false);
                break;
            case QuickDrawWindows.GameOver:
                if (uiQdGameOver.gameObject.active)
                {
                    uiQdGameOver.Hide(true);
                }
                else
                {
                    gameObject.SetActiveRecursively(false);
                }
                if (uiQdReady.gameObject.active)
                {
                    uiQdReady.Hide(true);
                }
                if (uiQdShooting.gameObject.active)
                {
                    uiQdShooting.Hide();
                }
                break;
        }
    }

    public void EnableButtons()
    {
        buttonEnable = true;
        uiQdReady.EnableButtons();
        uiQdShooting.EnableButtons();
        uiQdGameOver.EnableButtons();
    }

    public void DisableButtons()
    {
        buttonEnable = false;
        uiQdReady.DisableButtons();
        uiQdShooting.DisableButtons();
        uiQdGameOver.DisableButtons();
    }

    /// <summary>
    /// Forwards Escape only while the root object is active, to whichever sub-window uiPara names.
    /// </summary>
    public void KeyEscapeClicked()
    {
        if (gameObject.active)
        {
            switch (uiPara.showWhich)
            {
                case QuickDrawWindows.Ready2Enter:
                    uiQdReady.KeyEscapeClicked();
                    break;
                case QuickDrawWindows.Shooting:
                    uiQdShooting.KeyEscapeClicked();
                    break;
                case QuickDrawWindows.GameOver:
                    uiQdGameOver.KeyEscapeClicked();
                    break;
            }
        }
    }
    /// <summary>
    /// Opens the store with the gem or gold price type and QuickDrawUI as the caller; other buttons
    /// are ignored.
    /// </summary>
    public void CommonButtonClicked(UICommonButtons button)
    {
        switch (button)
        {
            case UICommonButtons.GemAdd:
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show
                    , new StoreParam(PriceType.Gem, UIWindows.QuickDrawUI));
                break;
            case UICommonButtons.GoldAdd:
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show
                        , new StoreParam(PriceType.Gold, UIWindows.QuickDrawUI));
                break;
        }
    }

    /// <summary>
    /// The bet type and amount are read live from the bet window's current state.
    /// </summary>
    public PriceType GetBetType()
    {
        return uiQdReady.GetBetType();
    }
    public int GetBetNumber()
    {
        return uiQdReady.GetBetNumber();
    }


    public void ShowShootingRound()
    {
        // Label text is built from the static QuickDrawCtrl.currentRound at the time of the call.
        string roundDetail = "第" + QuickDrawCtrl.currentRound + "回合";
        uiRounding.PlayAppearAni(roundDetail, 1);
    }

    public void UpdateShowingState()
    {
        uiQdShooting.UpdateShowingState();
    }

    public void ShowShootingFire()
    {
        uiFire.PlayAppearAni(0.8f);
    }
    public void ShowReady()
    {
        uiReady.PlayAppearAni(0.5f);
    }
    public void ShowShootingSuccess()
    {
        // The same label shows both success and failure, differing only in text.
        uiTouchResult.PlayAppearAni("Fire", 1);
    }
    public void ShowShootingFailed()
    {
        uiTouchResult.PlayAppearAni("Fail", 1);
    }
    public void ShowShootMiss()
    {
        uiShootMiss.PlayAppearAni(1.5f);
    }

    /// <summary>
    /// These shooting-indicator and joystick calls only forward to the shooting window.
    /// </summary>
    public void SetCanShootUiActive(bool enable)
    {
        uiQdShooting.SetCanShootUiActive(enable);
    }
    public void SetCanShootUiTarget(Transform target, Camera uiCamera, Camera mainCamera)
    {
        uiQdShooting.SetCanShootUiTarget(target, uiCamera, mainCamera);
    }
    public void SetCanShootUiCanShoot(bool canShoot)
    {
        uiQdShooting.SetCanShootUiCanShoot(canShoot);
    }
    public void SetMyJoystickEnable(bool enable)
    {
        uiQdShooting.SetMyJoystickEnable(enable);
    }
}
