/*
 * Asks whether to abandon a ride. Yes and No both play a click and pass the choice to the
 * UI_HorseRideRiding panel given to Show, which decides what follows. While the dialog is shown,
 * Escape answers No, both through Update and through the escape listener that Show pushes onto
 * UI_Manage and Hide pops.
 */
using UnityEngine;

public class UI_HorseRideGiveUp : MonoBehaviour {
	
	public UIButton buttonYes;
	public UIButton buttonNo;
	
	public UI_AnimationCtrl	uiAnimationCtrl;
	
	/// <summary>
	/// Holds the riding panel that opened this dialog; it is set in Show and used by both buttons.
	/// </summary>
	private UI_HorseRideRiding uiShooting;
	
	private bool buttonEnable = true;
	
	// Use this for initialization
	void Start () 
	{
		UIEventListener.Get(buttonYes.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonNo.gameObject).onClick = ButtonOnClicked;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// While the buttons are disabled, Escape is ignored here as well.
		if (!buttonEnable)
		{
			return;
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			ButtonOnClicked(buttonNo.gameObject);
		}
	}
	
	public void Show(UI_HorseRideRiding _uiSP)
	{
		AdVedioCallBack.Instance.ShowDelayFullScreen("27");
		
		uiShooting = _uiSP;
		gameObject.SetActiveRecursively(true);
		EnableButtons();
		
		uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);
		
		UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
	}
	public void KeyEscapeClicked ()			
	{
		// The listener only acts while this dialog's object is active.
		if (gameObject.active)
		{
			ButtonOnClicked(buttonNo.gameObject);
		}
	}
	
	public void Hide(bool enforce)
	{
		UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
		
		if (enforce)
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
		buttonEnable = true;
		buttonYes.isEnabled = true;
		buttonNo.isEnabled = true;
	}
	public void DisableButtons()
	{
		buttonEnable = false;
		buttonYes.isEnabled = false;
		buttonNo.isEnabled = false;
	}
	private void ButtonOnClicked(GameObject button)
	{
		if (button == buttonYes.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1.0f);
			
			uiShooting.UIGiveUpButton(SelectedButton.Yes);
		}
		else if (button == buttonNo.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1.0f);
			
			uiShooting.UIGiveUpButton(SelectedButton.No);
		}
	}
}
