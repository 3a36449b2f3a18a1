/*
 * Shows a credits screen that fades in while a second controller moves the text by position. When
 * the move finishes, or Back or Escape is used, the screen hides itself and then routes onward
 * according to the UIWindows value passed to Show. From PlayingUI it sets
 * AssetsManager.isAutoEnter and sends GameFinish_CreditSkip to the game controller's entity. From
 * UISetting it asks UI_Manage to show the main menu. Show pushes KeyEscapeClicked onto UI_Manage's
 * Escape listeners and Hide pops it, so a Show should be paired with one Hide.
 */
using System;
using UnityEngine;

public class UI_Credits : MonoInstance<UI_Credits>, UIBase
{
    public UI_AnimationCtrl uiAnimationCtrl;
    public UI_AnimationCtrl uiMoveCtrl;
    public UIButton buttonBack;
    /// <summary>
    /// The window that opened the credits, read from Show's param; it chooses where control goes
    /// after hiding.
    /// </summary>
    private UIWindows whichCallMe;
    /// <summary>
    /// Set on the first Show so that the scale is reset to one only once.
    /// </summary>
    private bool hasSetScale;
    public bool showInfo;

    /// <summary>
    /// Back-button handler with the same routing as WordsShowingFinished, plus the close sound.
    /// Hide runs first, so the button is disabled and the Escape listener is popped before the next
    /// screen takes over.
    /// </summary>
    private void ButtonOnClicked(GameObject button)
    {
        if (button == this.buttonBack.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_close, 1f);
            this.Hide(null);
            switch (this.whichCallMe)
            {
                case UIWindows.PlayingUI:
                    if (null != GameCtrl.GetInstance())
                    {
                        AssetsManager.isAutoEnter = true;
                        MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().gameCtrlEntity.ID(), FSMMessageType.GameFinish_CreditSkip);
                    }
                    break;

                case UIWindows.UISetting:
                    UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MainMenu_Show, null);
                    break;
            }
        }
    }

    /// <summary>
    /// Given to the alpha animation as its out-finish listener, so the object is deactivated only
    /// after the fade-out ends.
    /// </summary>
    public void AnimationOutFinished()
    {
        base.gameObject.SetActiveRecursively(false);
    }

    public void DisableButtons()
    {
        this.buttonBack.enabled = false;
    }

    public void EnableButtons()
    {
        this.buttonBack.enabled = true;
    }

    public void Hide(object param)
    {
        this.DisableButtons();
        // A fresh delegate for the same method and target compares equal to the one pushed in
        // Show.
        UI_Manage.GetInstance().PopInputEscapeLisener(new UI_Manage.InputEscapeLisener(this.KeyEscapeClicked));
        this.uiAnimationCtrl.Hide(false);
    }

    public void KeyEscapeClicked()
    {
        // Escape acts only while the back button is active, that is, while the screen is showing.
        if (this.buttonBack.gameObject.active)
        {
            this.ButtonOnClicked(this.buttonBack.gameObject);
        }
    }

    private void Start()
    {
        // The back button's click is wired here, and its label and the description text are set
        // from code.
        UIEventListener.Get(this.buttonBack.gameObject).onClick = new UIEventListener.VoidDelegate(this.ButtonOnClicked);
        this.buttonBack.GetComponentInChildren<UILabel>().text = "新的任务";
        UILabel[] componentsInChildren = base.gameObject.GetComponentsInChildren<UILabel>();
        // The loop stops at the first child label named L_MissionDescribe; if there is none, no
        // text is set.
        for (int i = 0; i < componentsInChildren.Length; i++)
        {
            if (componentsInChildren[i].name.Equals("L_MissionDescribe"))
            {
                componentsInChildren[i].text = "结束了吗？\r\n不，这一切都只是新的开始!\r\n回到城镇，开始新的任务!\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n";
                break;
            }
        }
    }

    public void Show(object param)
    {
        if (!this.hasSetScale)
        {
            base.transform.localScale = Vector3.one;
            this.hasSetScale = true;
        }
        // A null param throws at this unboxing cast.
        this.whichCallMe = (UIWindows) ((int) param);
        base.gameObject.SetActiveRecursively(true);
        this.EnableButtons();
        UI_Manage.GetInstance().PushInputEscapeLisener(new UI_Manage.InputEscapeLisener(this.KeyEscapeClicked));
        // The alpha animation gets only an out-finish callback, which deactivates after Hide; the
        // move animation gets only an in-finish callback, so the screen closes itself when the
        // text finishes moving.
        this.uiAnimationCtrl.Show(UIAnimationType.Alpha, null, new UI_AnimationCtrl.AnimationOutFinishListener(this.AnimationOutFinished));
        this.uiMoveCtrl.Show(UIAnimationType.Position, new UI_AnimationCtrl.AnimationInFinishListener(this.WordsShowingFinished), null);
        AssetsManager.printObject(base.gameObject);
    }

    /// <summary>
    /// Runs when the position animation ends and routes exactly as the Back button does, without
    /// the sound.
    /// </summary>
    public void WordsShowingFinished()
    {
        this.Hide(null);
        switch (this.whichCallMe)
        {
            case UIWindows.PlayingUI:
                if (null != GameCtrl.GetInstance())
                {
                    AssetsManager.isAutoEnter = true;
                    MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().gameCtrlEntity.ID(), FSMMessageType.GameFinish_CreditSkip);
                }
                break;

            case UIWindows.UISetting:
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MainMenu_Show, null);
                break;
        }
    }
}
