/*
 * Confirms whether the player gives up the shooting round. Yes and No are forwarded to the
 * shooting panel's UIGiveUpButton. Show pushes this panel's Escape handler onto UI_Manage, and
 * Hide pops it again.
 */
using UnityEngine;

//////////////////////
///  射击练习界面
/////////////////////
public class UI_ShootPracticeGiveUp : MonoBehaviour 
{
	public UI_AnimationCtrl uiAnimationCtrl;
	private UI_ShootPracticeShooting uiShooting;	

	public UIButton buttonYes;
	public UIButton buttonNo;
	

	// Use this for initialization
	void Start () 
	{
		UIEventListener.Get(buttonYes.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonNo.gameObject).onClick = ButtonOnClicked;
	}
	
	public void Show(UI_ShootPracticeShooting _uiSP)
	{	
		AdVedioCallBack.Instance.ShowDelayFullScreen("27");
		
		uiShooting = _uiSP;
		gameObject.SetActiveRecursively(true);

		EnableButtons();		
		uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);
		
		// While the dialog is up, Escape maps to No.
		UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
	}
	
	/////////////////////
	public void KeyEscapeClicked()
	{
		if(gameObject.active == true)
		{
			ButtonOnClicked(buttonNo.gameObject);
		}
	}
	
	////////////////////////
	
	public void Hide(bool enforce)
	{
		// The listener is popped on every Hide, including the forced Hide(true) that
		// UI_ShootPracticeShooting.Show performs.
		UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
		
		if(enforce)
		{
			AnimationOutFinished();
		}
		else
		{
			uiAnimationCtrl.Hide(false);
		}
	}
	public void AnimationOutFinished()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	public void EnableButtons()
	{
		buttonYes.isEnabled = true;
		buttonNo.isEnabled = true;
	}
	public void DisableButtons()
	{
		buttonYes.isEnabled = false;
		buttonNo.isEnabled = false;
	}
	/////回调
	private void ButtonOnClicked(GameObject button)
	{
		if(button == buttonYes.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);

			uiShooting.UIGiveUpButton(SelectedButton.Yes);
		}
		else if(button == buttonNo.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			
			uiShooting.UIGiveUpButton(SelectedButton.No);
		}
	}		
}
