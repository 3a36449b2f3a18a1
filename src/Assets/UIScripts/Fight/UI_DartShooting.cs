/*
 * Runs the in-match dart HUD: it shows the round and each player's panel, feeds touch input into
 * InputPool, and handles quitting through a give-up dialog. Show resumes time, hides the dialog,
 * hides the blue panel in single-player games, then refreshes through UpdateState, while Hide
 * pauses time again. The back button pauses, disables this screen's buttons and opens
 * UI_DartGiveUp. The dialog's answer comes back through UIGiveUpButton.
 */
using UnityEngine;

public class UI_DartShooting : MonoBehaviour
{
    UI_Dart uiDart;
    public UI_DartGiveUp uiGiveUp;

    public UIButton buttonBack;

    public UI_DartShootingPlayer uiRedPlayer;
    public UI_DartShootingPlayer uiBluePlayer;

    public UILabel lRound;


    /// <summary>
    /// Cleared by DisableButtons while the give-up dialog is open. Update checks it but has nothing
    /// after the check.
    /// </summary>
    bool buttonEnable = true;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;

    }

    // Update is called once per frame
    void Update()
    {
        if (!buttonEnable) return;
    }
    public void Show(UI_Dart _uiSP)
    {
        GameCtrl.SetTimeScale(1.0f);
        uiDart = _uiSP;
        gameObject.SetActiveRecursively(true);

        EnableButtons();
        uiGiveUp.Hide(true);

        if (DartCtrl.IsDoublePlayer() == false)
        {
            uiBluePlayer.Hide();
        }

        UpdateState();
    }

    public void Hide()
    {
        GameCtrl.SetTimeScale(0);
        gameObject.SetActiveRecursively(false);
    }

    public void EnableButtons()
    {
        buttonEnable = true;
        buttonBack.isEnabled = true;
        uiGiveUp.EnableButtons();
    }

    public void DisableButtons()
    {
        buttonEnable = false;
        buttonBack.isEnabled = false;
        uiGiveUp.DisableButtons();

    }

    public void KeyEscapeClicked()
    {
        if (buttonBack.gameObject.active)
        {
            ButtonOnClicked(buttonBack.gameObject);
            return;
        }
    }

    void ButtonOnClicked(GameObject button)
    {
        if (button == buttonBack.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_close, 1.0f);
            // If the dart tutorial has not been played yet, the tutorial is set to its FinishedAll
            // step before the dialog opens.
            if (!GameDataSave.HasPlayedDartTutorial)
            {
                UI_Manage.GetInstance().uiCommon.uiTutorial.SetTutorialShow(TutorialStep.FinishedAll);
            }
            GameCtrl.SetTimeScale(0);
            DisableButtons();
            // Passes this screen to the dialog so that its answer reaches UIGiveUpButton.
            uiGiveUp.Show(this);
        }

    }

    public void UIGiveUpButton(SelectedButton button)
    {
        switch (button)
        {
            // Both answers resume time, because Back paused it. Yes then ends the dart game; No
            // closes the dialog and re-enables this screen's buttons.
            case SelectedButton.Yes:
                GameCtrl.SetTimeScale(1.0f);
                GameCtrl.GetInstance().DartGameGiveUp();

                break;

            case SelectedButton.No:
                GameCtrl.SetTimeScale(1.0f);
                uiGiveUp.Hide(false);
                EnableButtons();
                break;
        }

    }

    public void UpdateState()
    {
        // The round label is built from DartCtrl.currentRound. The blue panel is refreshed only in
        // two-player games, matching Show, which hides it otherwise.
        lRound.text = "第" + DartCtrl.currentRound.ToString() + "回合";
        uiRedPlayer.UpdateState(TeamColor.Red);
        if (DartCtrl.IsDoublePlayer())
        {
            uiBluePlayer.UpdateState(TeamColor.Blue);
        }
    }

    public void OnDrag(Vector2 delta)
    {
        if (UICamera.currentTouch != null)
        {
            // Dragging copies the current touch position so InputPool follows the finger.
            InputPool.TouchScreenPos = UICamera.currentTouch.pos;
        }
    }

    /// <summary>
    /// Press and release set the InputPool flags as opposites: begin and on-screen on press, end on
    /// release. The position is copied only when UICamera has a current touch.
    /// </summary>
    public void OnPress(bool press)
    {
        if (press == true)
        {
            InputPool.IsTouchBegin = true;
            InputPool.IsTouchScreen = true;
            InputPool.IsTouchEnd = false;
            if (UICamera.currentTouch != null)
            {
                InputPool.TouchScreenPos = UICamera.currentTouch.pos;
            }
        }
        else
        {
            InputPool.IsTouchBegin = false;
            InputPool.IsTouchScreen = false;
            InputPool.IsTouchEnd = true;

            if (UICamera.currentTouch != null)
            {
                InputPool.TouchScreenPos = UICamera.currentTouch.pos;
            }
        }
    }

}
