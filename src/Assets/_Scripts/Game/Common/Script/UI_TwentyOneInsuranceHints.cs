/*
 * Hint panel for blackjack insurance that pauses the game while open. Show sets time scale to 0,
 * pushes an escape handler and animates in; back, get and escape all animate out, and
 * AnimationOutFinished restores time scale and pops the handler.
 */
using UnityEngine;

public class UI_TwentyOneInsuranceHints :MonoInstance<UI_TwentyOneInsuranceHints>, UIBase
{
    public UI_AnimationCtrl uiAnimationCtrl;

    public UIButton buttonBack;
    public UIButton buttonGet;

    bool hasSetScale;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonGet.gameObject).onClick = ButtonOnClicked;
    }

    public void Show()
    {
        GameCtrl.SetTimeScale(0.0f);
        // Scale is reset to one only on the first Show, before the animation starts.
        if (!hasSetScale) {
            transform.localScale = Vector3.one;
            hasSetScale = true;
        }

        this.gameObject.SetActiveRecursively(true);
        this.EnableButtons();
        UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
        this.uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);
    }

    public void Hide(bool enforce)
    {
        // With enforce the object is only deactivated; AnimationOutFinished does not run, so time
        // scale and the escape handler are left as they are.
        if (enforce) {
            this.gameObject.SetActiveRecursively(false);
        }
        else {
            this.uiAnimationCtrl.Hide();
        }
    }

    public void AnimationOutFinished()
    {
        GameCtrl.RecoverTimeScale();
        this.gameObject.SetActiveRecursively(false);
        UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
    }

    public void EnableButtons()
    {
        this.buttonBack.isEnabled = true;
        this.buttonGet.isEnabled = true;
    }

    public void DisableButtons()
    {
        this.buttonBack.isEnabled = false;
        this.buttonGet.isEnabled = false;
    }

    public void KeyEscapeClicked()
    {
        if (this.buttonBack.gameObject.active) {
            ButtonOnClicked(this.buttonBack.gameObject);
        }
    }

    void ButtonOnClicked(GameObject button)
    {
        if (button == buttonBack.gameObject || button == buttonGet.gameObject) {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_close);
            Hide(false);
        }
    }
}
