/*
 * A modal rate-this-game dialog. Show records that the prompt has been shown, pauses time,
 * registers an Escape handler and animates in. Back and Rate both close it through Hide. Hide
 * restores the previous time scale, and the out-animation callback then deactivates the object.
 * Rate also opens the Android rating flow.
 */
using UnityEngine;

public class UI_Rate : MonoInstance<UI_Rate>, UIBase
{
	public UI_AnimationCtrl uiAnimationCtrl;

	public UIButton buttonBack;

	public UIButton buttonRate;

	/// <summary>
	/// This makes sure the local scale is reset to one only on the first Show.
	/// </summary>
	private bool hasSetScale;

	private void Start()
	{
		UIEventListener.Get(this.buttonBack.gameObject).onClick = new UIEventListener.VoidDelegate(this.ButtonOnClicked);
		UIEventListener.Get(this.buttonRate.gameObject).onClick = new UIEventListener.VoidDelegate(this.ButtonOnClicked);
	}

	public void Show(object param)
	{
		// The shown flag is stored as soon as the dialog opens, whatever the player then chooses.
		GameDataSave.ShowedRate = true;
		GameCtrl.SetTimeScale(0f);
		if (!this.hasSetScale)
		{
			base.transform.localScale = Vector3.one;
			this.hasSetScale = true;
		}
		base.gameObject.SetActiveRecursively(true);
		this.EnableButtons();
		UI_Manage.GetInstance().PushInputEscapeLisener(new UI_Manage.InputEscapeLisener(this.KeyEscapeClicked));
		this.uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, new UI_AnimationCtrl.AnimationOutFinishListener(this.AnimationOutFinished));
	}

	public void Hide(object param)
	{
		this.DisableButtons();
		UI_Manage.GetInstance().PopInputEscapeLisener(new UI_Manage.InputEscapeLisener(this.KeyEscapeClicked));
		// This restores the earlier time scale instead of forcing it to 1, unlike the quick-draw
		// dialogs.
		GameCtrl.RecoverTimeScale();
		this.uiAnimationCtrl.Hide(false);
	}

	public void AnimationOutFinished()
	{
		base.gameObject.SetActiveRecursively(false);
		// In the fighting scene, closing the dialog also plays the mission hint's disappear
		// animation at the mission-accept position for 4 units.
		if (GameSceneCtrl.GetCurrentSceneState() == SceneState.ForFighting)
		{
			UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MissionString.MissionAcceptPos, 4f);
		}
	}

	public void EnableButtons()
	{
		this.buttonBack.enabled = true;
		this.buttonRate.enabled = true;
	}

	public void DisableButtons()
	{
		this.buttonBack.enabled = false;
		this.buttonRate.enabled = false;
	}

	public void KeyEscapeClicked()
	{
		if (this.buttonBack.gameObject.active)
		{
			this.ButtonOnClicked(this.buttonBack.gameObject);
		}
	}

	private void ButtonOnClicked(GameObject button)
	{
		if (button == this.buttonBack.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_close, 1f);
			this.Hide(null);
		}
		else if (button == this.buttonRate.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
			// The dialog starts closing before the native rating call is made.
			this.Hide(null);
			AndroidUnityInteract.Rating();
		}
	}
}
