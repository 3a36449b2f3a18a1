/*
 * Confirmation dialog for giving up a blackjack round; Yes and No are both forwarded to the
 * playing panel's UIGiveUpButton, which decides what follows. Show enables the buttons, animates
 * in and pushes an escape handler that answers No. Hide pops that handler and either animates out
 * or, with enforce, deactivates at once.
 */
using UnityEngine;

public class UI_TwentyOneGiveUp : MonoBehaviour
{
    public UI_AnimationCtrl uiAnimationCtrl;
    private UI_TwentyOnePlaying uiShooting;

    public UIButton buttonYes;
    public UIButton buttonNo;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(buttonYes.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonNo.gameObject).onClick = ButtonOnClicked;
    }

    public void Show(UI_TwentyOnePlaying _uiSP)
    {
		AdVedioCallBack.Instance.ShowDelayFullScreen ("27");
        this.uiShooting = _uiSP;

        this.gameObject.SetActiveRecursively(true);
        this.EnableButtons();
        this.uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);
        UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
    }

    public void KeyEscapeClicked()
    {
        // Escape acts only while the dialog is active, and then counts as No.
        if (this.gameObject.active) {
            ButtonOnClicked(this.buttonNo.gameObject);
        }
    }

    public void Hide(bool enforce)
    {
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
        this.buttonYes.isEnabled = true;
        this.buttonNo.isEnabled = true;
    }

    public void DisableButtons()
    {
        this.buttonYes.isEnabled = false;
        this.buttonNo.isEnabled = false;
    }

    void ButtonOnClicked(GameObject button)
    {
        if (button == buttonYes.gameObject) {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);

            uiShooting.UIGiveUpButton(SelectedButton.Yes);
        }
        else if (button == buttonNo.gameObject) {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);

            uiShooting.UIGiveUpButton(SelectedButton.No);
        }
    }
}
