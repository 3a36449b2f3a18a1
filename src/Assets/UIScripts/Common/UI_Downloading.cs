/*
 * Runs a modal download dialog. Show stores the caller's parameters, pauses game time, resets to
 * the ready state, registers an escape handler and plays the open animation, and Hide undoes these
 * steps. Button clicks move a three-state machine: Download starts GameSceneDownload.LoadScene and
 * enters Downloading, and Cancel returns to ReadyToDown. Update polls progress each frame and
 * switches to Fnished when the download reports done. Enter then closes the dialog and continues
 * according to the stored caller, so Show must have run first.
 */
using UnityEngine;

/// <summary>
/// Show casts its argument to this type, so passing any other non-null object throws
/// InvalidCastException.
/// </summary>
public class UIDownloadPara
{
    public GameScenes gameScenes;
    public SceneState sceneState;
    public DownloadingCall whichCallMe;

    public UIDownloadPara(GameScenes _gameScenes, SceneState _sceneState, DownloadingCall _whichCallMe)
    {
        gameScenes = _gameScenes;
        sceneState = _sceneState;
        whichCallMe = _whichCallMe;
    }
}

public class UI_Downloading : MonoInstance<UI_Downloading>, UIBase
{
    public enum DownloadingState
    {
        ReadyToDown,
        Downloading,
        Fnished
    }

    public UI_AnimationCtrl uiAnimationCtrl;

    public UIButton buttonBack;
    public UIButton buttonDownload;
    public UIButton buttonCancel;
    public UIButton buttonEnter;



    public UISprite spriteProgress;

    public UILabel lCurSize;

    /// <summary>
    /// Total size in MB that scales the progress fraction for the label; for example, progress 0.4
    /// gives 0.92, which "#0.0" shows as "0.9MB".
    /// </summary>
    float SumSize = 2.3f;

    /// <summary>
    /// The scale is forced to one only on the first Show, so later Show calls leave it to the open
    /// animation.
    /// </summary>
    bool hasSetScale = false;

    DownloadingState curState;
    UIDownloadPara downloadParam;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonDownload.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonCancel.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonEnter.gameObject).onClick = ButtonOnClicked;
    }

    public void Show(object param)
    {
        downloadParam = (UIDownloadPara)param;
        // Hide restores the time scale with RecoverTimeScale.
        GameCtrl.SetTimeScale(0);
        if (!hasSetScale)
        {
            transform.localScale = Vector3.one;
            hasSetScale = true;
        }
        gameObject.SetActiveRecursively(true);
       
        SetCurState(DownloadingState.ReadyToDown);

        EnableButtons();

        UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);

        // AnimationOutFinished is handed to the animation controller as a callback, and it
        // deactivates the whole dialog.
        uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);
    }

    // Update is called once per frame
    void Update()
    {
        switch (curState)
        {
            case DownloadingState.ReadyToDown:
                break;
            case DownloadingState.Downloading:
                // The fill amount doubles as the progress fraction, so the size label on the next
                // line reads it back.
                spriteProgress.fillAmount = GameSceneDownload.GetDownloadingProgress();
                lCurSize.text = (SumSize * spriteProgress.fillAmount).ToString("#0.0") + "MB";

                if (GameSceneDownload.GetDownloadingFinished())
                {
                    SetCurState(DownloadingState.Fnished);
                } 
                break;
            case DownloadingState.Fnished:
                break;
        }
    }

    public void Hide(object param)
    {
        DisableButtons();
        GameCtrl.RecoverTimeScale();
        UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);

        uiAnimationCtrl.Hide(false);
    }

    public void AnimationOutFinished()
    {
        gameObject.SetActiveRecursively(false);
    }

    public void SetCurState(DownloadingState state)
    {
        curState = state;
        // Every child is reactivated before the cases below turn controls off, so each state hides
        // only what it lists. ReadyToDown leaves Back and Download visible, and Fnished leaves
        // Back and Enter visible.
        gameObject.SetActiveRecursively(true);
        switch (state)
        {
            case DownloadingState.ReadyToDown:
                buttonCancel.gameObject.SetActiveRecursively(false);
                spriteProgress.fillAmount = 0.0f;
                buttonEnter.gameObject.SetActiveRecursively(false);

                lCurSize.text = (0f).ToString() + "MB";
                break;
            case DownloadingState.Downloading:
                buttonBack.gameObject.SetActiveRecursively(false);
                buttonDownload.gameObject.SetActiveRecursively(false);
                buttonEnter.gameObject.SetActiveRecursively(false);
                break;
            case DownloadingState.Fnished:
                buttonCancel.gameObject.SetActiveRecursively(false);
                buttonDownload.gameObject.SetActiveRecursively(false);
                spriteProgress.fillAmount = 1.0f;
                lCurSize.text = SumSize.ToString()+"MB";
                break;
        }

    }

    public void EnableButtons()
    {
        // These calls toggle only the button components, while visibility is set in SetCurState;
        // Show turns them on and Hide turns them off.
        buttonBack.enabled = true;
        buttonDownload.enabled = true;
        buttonCancel.enabled = true;
        buttonEnter.enabled = true;
    }

    public void DisableButtons()
    {
        buttonBack.enabled = false;
        buttonDownload.enabled = false;
        buttonCancel.enabled = false;
        buttonEnter.enabled = false;
    }

    public void KeyEscapeClicked()
    {
        // Escape acts as Back only while Back is visible, so it does nothing during Downloading,
        // where Back is hidden.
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
            Hide(null);
        }
        else if (button == buttonDownload.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1.0f);
            // Without a GameSceneDownload instance, a Download click only plays the sound and the
            // state stays unchanged.
            if (GameSceneDownload.GetInstance() != null)
            {
                GameSceneDownload.GetInstance().LoadScene();
                SetCurState(DownloadingState.Downloading);
            }
        }
        else if (button == buttonCancel.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1.0f);
            if (GameSceneDownload.GetInstance() != null)
            {
                GameSceneDownload.GetInstance().CancelDownloading();
            }
            // The dialog returns to ready even when no download instance exists.
            SetCurState(DownloadingState.ReadyToDown);
        }
        else if (button == buttonEnter.gameObject)
        {
            // Hiding first restores the time scale before control passes on, and any caller value
            // other than the two cases below only closes the dialog.
            Hide(null);
            switch (downloadParam.whichCallMe)
            { 
                case DownloadingCall.WeaponShop:
                    UI_Manage.GetInstance().uiMainMenuCreator.ButtonStartClicked();     
                    break;
                case DownloadingCall.GamePlaying:
                    GameCtrl.GetInstance().Quit(downloadParam.gameScenes, downloadParam.sceneState);
                    break;
            }    

        }

    }

}
