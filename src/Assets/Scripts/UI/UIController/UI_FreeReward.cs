/*
 * Shows a reward popup that pauses the game while it is open and grants 1000 gold for each press
 * of its button, keeping a count of claims per day. Show and Hide form a pair on the time scale
 * and on the escape-listener stack, and the fade-out callback deactivates the object.
 */
using UnityEngine;

public class UI_FreeReward : MonoInstance<UI_FreeReward>, UIBase
{
    public UI_AnimationCtrl uiAnimationCtrl;

    public UIButton buttonFreeReward;

    private bool hasSetScale = false;


    private void Start()
    {
        UIEventListener.Get(buttonFreeReward.gameObject).onClick = ButtonOnClicked;
    }


	public void Show (object param)
	{
        GameCtrl.SetTimeScale(0);
		if (!hasSetScale)
        {
            this.transform.localScale = Vector3.one;
            hasSetScale = true;
        }
        this.gameObject.SetActiveRecursively(true);
        EnableButtons();
        UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);	
		uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale,null, AnimationOutFinished);
	}

	public void Hide(object param)
	{
        DisableButtons();
        UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
        GameCtrl.RecoverTimeScale();
        uiAnimationCtrl.Hide(false);
	}

    public void AnimationOutFinished()
    {
        this.gameObject.SetActiveRecursively(false);
    }

    public void EnableButtons()
    {
        buttonFreeReward.enabled = true;
    }

    public void DisableButtons()
    {
        buttonFreeReward.enabled = false;
    }

    /// <summary>
    /// Registered as the escape listener but has no body, so escape presses routed here leave the
    /// popup open.
    /// </summary>
    public void KeyEscapeClicked()
    {
       
    }

    void ButtonOnClicked(GameObject button)
    {
        if (button == buttonFreeReward.gameObject)
        {
            {
                // The count restarts at 1 on the first claim of a new server day. A second claim
                // on the same day leaves FreeRewardTimes at 2.
                if (GameDataSave.LastFreeRewardDay != MathfVec.GetServeDayTime())
                {
                    GameDataSave.LastFreeRewardDay = MathfVec.GetServeDayTime();
                    GameDataSave.FreeRewardTimes = 1;
                }
                else
                {
                    GameDataSave.FreeRewardTimes++;
                }
                GameDataSave.AddGold(1000);
                AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
                Hide(null);
                // The money display is refreshed after AddGold so it shows the new balance.
                UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
            }
        }
    }

}
