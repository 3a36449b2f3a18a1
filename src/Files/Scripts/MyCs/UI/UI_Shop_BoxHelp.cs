/*
 * Shows the chest help popup over the box info panel and closes it from its back button or the
 * hardware escape key. Show pushes an escape listener and Hide pops it, so each Show should be
 * matched by one Hide; Hide(true) skips the fade-out.
 */
using TeamUtility.IO;
using UnityEngine;

public class UI_Shop_BoxHelp : MonoBehaviour
{
    public UI_AnimationCtrl uiAnimationCtrl;

    public UIButton buttonBack;//返回按钮

    void Start ()
    {
        UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
    }

    public void Show()
    {
        // The video icon is hidden while help covers the screen and restored in Hide when
        // needVideoIcon is set.
        Adunion4Unity.Instance.HiddenVideoIcon();
        gameObject.SetActiveRecursively(true);
        EnableButtons();
        UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);

        uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);
    }

    public void Hide(bool enforce)
    {
        if(Adunion4Unity.needVideoIcon)
        {
            Adunion4Unity.Instance.ShowVideoIcon();
        }
        if (enforce)
        {
            gameObject.SetActiveRecursively(false);
        }
        else
        {
            uiAnimationCtrl.Hide(false);
        }
        

        UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
    }

    public void AnimationOutFinished()
    {
        gameObject.SetActiveRecursively(false);
    }

    public void EnableButtons()
    {
        buttonBack.isEnabled  =  true;
    }
    public void DisableButtons()
    {
        buttonBack.isEnabled  =  false;
    }

    public void KeyEscapeClicked()//按返回键时
    {
        // Escape only acts while the back button is active.
        if(buttonBack.gameObject.active)
        {
            ButtonOnClicked(buttonBack.gameObject);
        }
    }

    void ButtonOnClicked(GameObject button)//按钮响应
    {
        if(button == buttonBack.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_close, 1f);
            Hide(false);
        }
    }
}
