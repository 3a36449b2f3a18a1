/*
 * Help panel for the blackjack game with one back button. Show pushes an escape handler and
 * animates in; back or escape start the out animation, and AnimationOutFinished pops the handler
 * and deactivates the object.
 */
using UnityEngine;

public class UI_TwentyOneHelp : MonoBehaviour
{
    public UI_AnimationCtrl uiAnimationCtrl;

    public UIButton buttonBack;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
    }

    public void Show()
    {
        this.gameObject.SetActiveRecursively(true);
        this.EnableButtons();
        UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
        this.uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);
    }

    public void Hide()
    {
        this.uiAnimationCtrl.Hide();
    }

    public void AnimationOutFinished()
    {
        // Popped here rather than in Hide, so escape stays handled until the out animation has
        // ended.
        UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
        this.gameObject.SetActiveRecursively(false);
    }

    public void EnableButtons()
    {
        this.buttonBack.isEnabled = true;
    }

    public void DisableButtons()
    {
        this.buttonBack.isEnabled = false;
    }

    public void KeyEscapeClicked()
    {
        if (this.buttonBack.gameObject.active) {
            ButtonOnClicked(this.buttonBack.gameObject);
        }
    }

    void ButtonOnClicked(GameObject button)
    {
        if (button == buttonBack.gameObject) {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_close);
            this.Hide();
        }
    }
}
