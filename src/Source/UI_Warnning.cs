/*
 * Shows a warning window with a single back button. Show pauses time, sets the scale to one on the
 * first show only, and registers Escape. Back goes through UI_Manage's UMM_Warnning_Hide message
 * rather than calling Hide directly. Hide disables the button, restores time, unregisters Escape
 * and plays the hide animation.
 */
using UnityEngine;

public class UI_Warnning : MonoInstance<UI_Warnning>, UIBase
{
    public UI_AnimationCtrl uiAnimationCtrl;

    public UIButton buttonBack;

    private bool hasSetScale;

	// Use this for initialization
    void Start()
    {
        UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
	}

    public void Show(object param)
    {
        GameCtrl.SetTimeScale(0f);
        // hasSetScale limits the reset to the first Show, so later shows keep whatever scale is on
        // the object.
        if (!hasSetScale)
        {
            transform.localScale = Vector3.one;
            hasSetScale = true;
        }

        this.gameObject.SetActiveRecursively(true);
        EnableButtons();
        UI_Manage.GetInstance().PushInputEscapeLisener(this.KeyEscapeClicked);
        uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);
    }

    public void Hide(object param)
    {
        // Disabling first stops further presses while the hide animation plays.
        DisableButtons();

        GameCtrl.RecoverTimeScale();
        UI_Manage.GetInstance().PopInputEscapeLisener(this.KeyEscapeClicked);
        uiAnimationCtrl.Hide(false);
    }

    public void AnimationOutFinished()
    {
        this.gameObject.SetActiveRecursively(false);
    }

    public void EnableButtons()
    {
        buttonBack.isEnabled = true;
    }

    public void DisableButtons()
    {
        buttonBack.isEnabled = false;
    }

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
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Warnning_Hide,null);
        }
    }
};
