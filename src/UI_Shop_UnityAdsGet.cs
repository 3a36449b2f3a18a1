/*
 * Popup that grants 1000 gold when its OK button is pressed, and hides the ad video icon while
 * open. Show hides the icon, activates the window, pushes an Escape listener and plays the open
 * animation. Hide restores the icon when Adunion4Unity.needVideoIcon is set and pops the same
 * listener, so the two calls must stay paired.
 */
using UnityEngine;

public class UI_Shop_UnityAdsGet : MonoBehaviour
{
    public UI_AnimationCtrl uiAnimationCtrl;
    public UIButton buttonOk;

    void Start()
    {
        UIEventListener.Get(buttonOk.gameObject).onClick = ButtonOnClicked;
    }

    public void Show()
    {
        Adunion4Unity.Instance.HiddenVideoIcon();
        gameObject.SetActiveRecursively(true);

        UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);

        uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);
    }

    public void Hide(bool enforce)
    {
        if (Adunion4Unity.needVideoIcon)
        {
            Adunion4Unity.Instance.ShowVideoIcon();
        }

        if (enforce)
        {
            AnimationOutFinished();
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
        buttonOk.isEnabled = true;
    }

    public void DisableButtons()
    {
        buttonOk.isEnabled = false;
    }

    public void KeyEscapeClicked()
    {

    }

    void ButtonOnClicked(GameObject button)
    {       
        Debug.Log("+++ UI_Shop_UnityAdsGet.ButtonOnClicked(GameObject) : Void");

        if (button == buttonOk.gameObject)
        {
            // Gold is added, then saved, and the shared money display refreshed before the window
            // closes.
            GameDataSave.AddGold(1000);
            GameDataSave.SaveGold(GameDataSave.Gold);
            UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
            Hide(false);
        }
    }

    public void OnEnable()
    {
       // Runs on every activation, including the one performed by Show.
       AdVedioCallBack.Instance.SetVideoBtnText();
    }
}
