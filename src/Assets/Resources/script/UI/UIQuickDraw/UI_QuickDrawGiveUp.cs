/*
 * A pause dialog that asks whether to give up the current quick-draw shooting round.
 * UI_QuickDrawShooting opens it through Show and passes itself in. The dialog then freezes game
 * time, animates in and registers its own Escape handler. Yes and No are not handled here; each is
 * sent back to the shooting UI's UIGiveUpButton, which restores time and either gives up or closes
 * the dialog.
 */
using UnityEngine;

public class UI_QuickDrawGiveUp : MonoBehaviour
{
	public UI_AnimationCtrl uiAnimationCtrl;

	private UI_QuickDrawShooting uiShooting;

	public UIButton buttonYes;

	public UIButton buttonNo;

	private void Start()
	{
		UIEventListener.Get(this.buttonYes.gameObject).onClick = new UIEventListener.VoidDelegate(this.ButtonOnClicked);
		UIEventListener.Get(this.buttonNo.gameObject).onClick = new UIEventListener.VoidDelegate(this.ButtonOnClicked);
	}

	/// <summary>
	/// Buttons are enabled after activation because the caller's DisableButtons has just switched
	/// them off. The animation's out-finish callback is what deactivates the dialog after
	/// Hide(false).
	/// </summary>
	public void Show(UI_QuickDrawShooting _uiSP)
	{
		AdVedioCallBack.Instance.ShowDelayFullScreen("27");
		GameCtrl.SetTimeScale(0f);
		this.uiShooting = _uiSP;
		base.gameObject.SetActiveRecursively(true);
		this.EnableButtons();
		this.uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, new UI_AnimationCtrl.AnimationOutFinishListener(this.AnimationOutFinished));
		UI_Manage.GetInstance().PushInputEscapeLisener(new UI_Manage.InputEscapeLisener(this.KeyEscapeClicked));
	}

	public void KeyEscapeClicked()
	{
		// Escape while the dialog is visible counts as choosing No.
		if (base.gameObject.active)
		{
			this.ButtonOnClicked(this.buttonNo.gameObject);
		}
	}

	/// <summary>
	/// With enforce true, the out animation is skipped and the dialog is deactivated at once.
	/// UI_QuickDrawShooting.Show uses this to start each round with the dialog closed. Delegates
	/// built from the same target and method compare equal, so this new instance matches the one
	/// pushed in Show.
	/// </summary>
	public void Hide(bool enforce)
	{
		UI_Manage.GetInstance().PopInputEscapeLisener(new UI_Manage.InputEscapeLisener(this.KeyEscapeClicked));
		if (enforce)
		{
			this.AnimationOutFinished();
		}
		else
		{
			this.uiAnimationCtrl.Hide(false);
		}
	}

	public void AnimationOutFinished()
	{
		base.gameObject.SetActiveRecursively(false);
	}

	public void EnableButtons()
	{
		this.buttonYes.isEnabled = true;
		this.buttonNo.isEnabled = true;
	}

	public void DisableButtons()
	{
		this.buttonYes.isEnabled = false;
		this.buttonNo.isEnabled = false;
	}

	private void ButtonOnClicked(GameObject button)
	{
		if (button == this.buttonYes.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
			this.uiShooting.UIGiveUpButton(SelectedButton.Yes);
		}
		else if (button == this.buttonNo.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
			this.uiShooting.UIGiveUpButton(SelectedButton.No);
		}
	}
}
