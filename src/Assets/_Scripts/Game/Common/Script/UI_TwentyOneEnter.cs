/*
 * Entry panel for the blackjack mini game with back, play and help buttons. Show activates it,
 * hides help and runs the in animation; when that ends, help opens by itself the first time, a
 * fact saved in GameDataSave. Back closes the game through UI_Manage and, when the playing UI
 * opened it, brings that UI's common bar and buttons back. Play hands off to GameCtrl to start a
 * round.
 */
using UnityEngine;

public class UI_TwentyOneEnter : MonoBehaviour
{
    public UI_AnimationCtrl uiAnimationCtrl;
    private UI_TwentyOne uiTwentyOne;
    public UI_TwentyOneHelp uiHelp;

    public UIButton buttonBack;
    public UIButton buttonPlay;
    public UIButton buttonHelp;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonHelp.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonPlay.gameObject).onClick = ButtonOnClicked;
    }

    public void Show(UI_TwentyOne _uiSP)
    {
        this.uiTwentyOne = _uiSP;

        this.gameObject.SetActiveRecursively(true);
        this.EnableButtons();

        this.uiHelp.gameObject.SetActiveRecursively(false);
        // The in callback handles first-time help; the out callback deactivates the object only
        // after Hide's animation ends.
        this.uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, AnimationInFinished, AnimationOutFinished);
    }

    public void AnimationInFinished()
    {
        if (!GameDataSave.HasShow21Help) {
            // Reuses the help click path so sound and Show match a manual tap; the flag is set
            // afterwards, so help opens this way only once.
            ButtonOnClicked(buttonHelp.gameObject);
            GameDataSave.HasShow21Help = true;
        }
    }

    public void Hide(System.Object param)
    {
        this.uiAnimationCtrl.Hide();
    }

    public void AnimationOutFinished()
    {
        this.gameObject.SetActiveRecursively(false);
    }

    public void EnableButtons()
    {
        this.buttonBack.isEnabled = true;
        this.buttonPlay.isEnabled = true;
        this.buttonHelp.isEnabled = true;
    }

    public void DisableButtons()
    {
        this.buttonBack.isEnabled = false;
        this.buttonPlay.isEnabled = false;
        this.buttonHelp.isEnabled = false;
    }

    public void KeyEscapeClicked()
    {
        // Escape acts only while the back button is active.
        if (this.buttonBack.gameObject.active) {
            ButtonOnClicked(this.buttonBack.gameObject);
        }
    }

    void ButtonOnClicked(GameObject button)
    {
        if (button == buttonBack.gameObject) {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_close);
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_TwentyOne_Hide);
            UI_Manage.GetInstance().uiCommon.Hide(UICommonType.Coin_Gem);

            // Only a call from the playing UI needs its common bar and buttons restored; other
            // callers get nothing here.
            switch (uiTwentyOne.uiPara.whichCallMe) {
                case UIWindows.PlayingUI:
                    UI_Manage.GetInstance().uiPlayingUICreator.ShowUICommon();
                    UI_Manage.GetInstance().uiPlayingUICreator.EnableButtons();
                    break;
            }
            GameCtrl.GetInstance().TwentyOneGameOverLeave();
        }
        else if (button == buttonPlay.gameObject) {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
            GameCtrl.GetInstance().AcceptTwentyOneGame();
            AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.blackjack_game_play, 1);
        }
        else if (button == buttonHelp.gameObject) {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
            this.uiHelp.Show();
        }
    }
}
