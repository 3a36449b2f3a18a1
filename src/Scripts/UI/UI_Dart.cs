/*
 * Coordinates the dart mini-game screens. A parameter object names which of the three sub-windows
 * (entry, shooting, game over) to show and which window opened the game. SetCurrentWindow
 * deactivates the whole hierarchy and then shows just that sub-window. Show pauses with time scale
 * 0 and pushes an Escape listener; Hide restores time scale 1, pops the listener, gives the
 * current sub-window an animated hide and force-closes the others. Escape goes to the current
 * sub-window, bet and player queries go to the entry window, and three floating labels show the
 * round, the dart score and the round total read from DartCtrl.
 */
using UnityEngine;

/// <summary>
/// Show parameter: which dart window to open and which window opened the dart game.
/// </summary>
public class UIDartPara
{
    public DartWindows showWhich;
    public UIWindows whichCallMe;

    public UIDartPara()
    {
    }

    public UIDartPara(DartWindows _windows, UIWindows _whichCall)
    {
        this.showWhich = _windows;
        this.whichCallMe = _whichCall;
    }
}

public class UI_Dart : MonoInstance<UI_Dart>, UIBase
{
    public UI_DartEnter uiDartEnter;
    public UI_DartShooting uiDartShooting;
    public UI_DartGameOver uiDartGameOver;
    public UI_WordsHintAlpha uiRounding;
    public UI_WordsHintAlpha uiCurrentScore;
    public UI_WordsHintAlpha uiRoundScore;
    public UI_ForCameraRotate uiForDrag;
    private bool hasSetScale;
    [HideInInspector]
    public UIDartPara uiPara = new UIDartPara();

    public PriceType GetBetType()
    {
        return this.uiDartEnter.GetBetType();
    }

    public int GetBetNumber()
    {
        return this.uiDartEnter.GetBetNumber();
    }

    public int GetPlayerNumber()
    {
        return this.uiDartEnter.GetPlayerNumber();
    }

    public void EnableButtons()
    {
        this.uiDartEnter.EnableButtons();
        this.uiDartShooting.EnableButtons();
        this.uiDartGameOver.EnableButtons();
    }

    public void DisableButtons()
    {
        this.uiDartEnter.DisableButtons();
        this.uiDartShooting.DisableButtons();
        this.uiDartGameOver.DisableButtons();
    }

    public void Hide(object param)
    {
        GameCtrl.SetTimeScale(1f);
        UI_Manage.GetInstance().PopInputEscapeLisener(new UI_Manage.InputEscapeLisener(this.KeyEscapeClicked));
        // Only the current sub-window gets its own hide; if it is already inactive the whole
        // hierarchy is switched off at once, and any other sub-window still active is closed too.
        switch (this.uiPara.showWhich)
        {
            case DartWindows.Ready2Enter:
                if (this.uiDartEnter.gameObject.active)
                {
                    this.uiDartEnter.Hide(null);
                }
                else
                {
                    base.gameObject.SetActiveRecursively(false);
                }
                if (this.uiDartGameOver.gameObject.active)
                {
                    // Hide(true) deactivates the game-over window immediately, with no fade.
                    this.uiDartGameOver.Hide(true);
                }
                if (this.uiDartShooting.gameObject.active)
                {
                    this.uiDartShooting.Hide();
                }
                break;

            case DartWindows.Shooting:
                // The shooting window is switched off at once with the whole hierarchy, without
                // animation.
                base.gameObject.SetActiveRecursively(false);
                break;

            case DartWindows.GameOver:
                if (this.uiDartGameOver.gameObject.active)
                {
                    this.uiDartGameOver.Hide(false);
                }
                else
                {
                    base.gameObject.SetActiveRecursively(false);
                }
                if (this.uiDartEnter.gameObject.active)
                {
                    // UI_DartEnter.Hide ignores its argument, so the entry window still plays its
                    // fade-out here.
                    this.uiDartEnter.Hide(true);
                }
                if (this.uiDartShooting.gameObject.active)
                {
                    this.uiDartShooting.Hide();
                }
                break;
        }
    }

    public void KeyEscapeClicked()
    {
        // Ignored while the dart root object is inactive.
        if (base.gameObject.active)
        {
            switch (this.uiPara.showWhich)
            {
                case DartWindows.Ready2Enter:
                    this.uiDartEnter.KeyEscapeClicked();
                    break;

                case DartWindows.Shooting:
                    this.uiDartShooting.KeyEscapeClicked();
                    break;

                case DartWindows.GameOver:
                    this.uiDartGameOver.KeyEscapeClicked();
                    break;
            }
        }
    }

    /// <summary>
    /// Shows the last dart's score above where it landed. Bust states show a bust text, a score of
    /// zero or less shows a miss text, and any other score shows the number.
    /// </summary>
    public void ShowCurrentScore()
    {
        string displayText = string.Empty;
        switch (DartCtrl.currentScoreState)
        {
            case DartScoreState.red_Bust_Finish:
            case DartScoreState.blue_Bust_Finish:
                displayText = "爆镖";
                break;

            default:
                if (DartCtrl.CurrentScore <= 0)
                {
                    displayText = "失误";
                }
                else
                {
                    displayText = DartCtrl.CurrentScore.ToString();
                }
                break;
        }
        // Projects the hit point through the dart camera, drops z and raises it by 8% of screen
        // height (86.4 px at 1080). It then maps the point back through the UI camera, so the
        // label sits just above the dart.
        Vector3 v = DartPosCtrl.GetInstance().CamDart.WorldToScreenPoint(DartCtrl.shootTarget);
        v.z = 0f;
        v.y += 0.08f * Screen.height;
        this.uiCurrentScore.transform.position = UI_Manage.GetInstance().uiCamera.ScreenToWorldPoint(v);
        this.uiCurrentScore.PlayAppearAni(displayText, 0.5f);
    }

    /// <summary>
    /// The round total shows a bust text in bust states and otherwise the current team's summed
    /// score.
    /// </summary>
    public void ShowRoundScore()
    {
        string displayText = string.Empty;
        switch (DartCtrl.currentScoreState)
        {
            case DartScoreState.red_Bust_Finish:
            case DartScoreState.blue_Bust_Finish:
                displayText = "爆镖";
                break;

            default:
                displayText = DartCtrl.GetCurrentTeamSumScore().ToString();
                break;
        }
        this.uiRoundScore.PlayAppearAni(displayText, 1f);
    }

    public void ShowShootingRound()
    {
        // Wraps currentRound in the round label; for example, round 3 shows the number 3 between
        // the two text parts.
        string displayText = "第" + DartCtrl.currentRound.ToString() + "回合";
        this.uiRounding.PlayAppearAni(displayText, 1f);
    }

    public void Show(object param)
    {
        if (!this.hasSetScale)
        {
            base.transform.localScale = Vector3.one;
            this.hasSetScale = true;
        }
        // Time scale 0 pauses the game while a dart window is up; Hide and the game-over buttons
        // set it back to 1.
        GameCtrl.SetTimeScale(0f);
        // A param of another type throws here. A null param is stored and then throws in
        // SetCurrentWindow.
        this.uiPara = (UIDartPara) param;
        base.gameObject.SetActiveRecursively(false);
        base.gameObject.active = true;
        this.SetCurrentWindow(this.uiPara.showWhich, this.uiPara.whichCallMe);
        UI_Manage.GetInstance().PushInputEscapeLisener(new UI_Manage.InputEscapeLisener(this.KeyEscapeClicked));
    }

    public void UpdateShootingState()
    {
        this.uiDartShooting.UpdateState();
    }

    public void SetCurrentWindow(DartWindows window, UIWindows whichCallMe)
    {
        this.uiPara.showWhich = window;
        this.uiPara.whichCallMe = whichCallMe;
        // Everything under the root is switched off and only the root is turned back on, so no
        // sub-window stays visible from the previous state.
        base.gameObject.SetActiveRecursively(false);
        base.gameObject.active = true;
        switch (this.uiPara.showWhich)
        {
            case DartWindows.Ready2Enter:
                // The coin/gem bar is shown with CommonButtonClicked as its click handler.
                UI_Manage.GetInstance().uiCommon.Show(UICommonType.Coin_Gem, new UI_Common_BackMoneyBlood.ButtonClickLisener(this.CommonButtonClicked));
                this.uiDartEnter.Show(this);
                break;

            case DartWindows.Shooting:
                // Fullscreen drag and press input go straight to the shooting window.
                this.uiForDrag.SetDragDelegegate(CameraDragArea.Fullscreen, new DragWidget.OnDragDelegate(this.uiDartShooting.OnDrag));
                this.uiForDrag.SetPressDelegegate(CameraDragArea.Fullscreen, new DragWidget.OnPressDelegate(this.uiDartShooting.OnPress));
                this.uiDartShooting.Show(this);
                break;

            case DartWindows.GameOver:
                // Pauses again with time scale 0; the game-over buttons set it back to 1.
                GameCtrl.SetTimeScale(0f);
                this.uiDartGameOver.Show(this, this.uiPara.whichCallMe);
                break;
        }
    }

    /// <summary>
    /// Opens the store for gold or gems with DartUI as the caller; other buttons are ignored.
    /// </summary>
    public void CommonButtonClicked(UICommonButtons button)
    {
        switch (button)
        {
            case UICommonButtons.GoldAdd:
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gold, UIWindows.DartUI));
                break;

            case UICommonButtons.GemAdd:
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gem, UIWindows.DartUI));
                break;
        }
    }
}
