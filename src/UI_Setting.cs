/*
 * Settings window that stops game time while it is open. It shows on/off toggles for music, sound
 * effects and notifications kept in GameDataSave. Show sets the time scale to zero, enables the
 * buttons, redraws, registers an escape listener and plays the open animation. Hide undoes each of
 * these steps. whichCallMe records which window opened it, so that Back can reopen the pause
 * window.
 */
using UnityEngine;

public class UI_Setting : MonoInstance<UI_Setting>, UIBase {

	public UI_AnimationCtrl uiAnimationCtrl;
	public UIButton buttonBack;
	public UIButton buttonMusic;
	public UISprite spriteMusic;
	public UIButton buttonSound;
	public UISprite spriteSound;
	public UIButton buttonNotification;
	public UISprite spriteNotification;
	public UIButton buttonCredit;

	
	/// <summary>
	/// Taken from Show's parameter. Back reopens the pause window only when this is Pause.
	/// </summary>
	UIWindows whichCallMe;
	
	/// <summary>
	/// Makes the scale reset to one happen only on the first Show.
	/// </summary>
	bool hasSetScale = false;
	
	// Use this for initialization
	void Start () {
		UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonMusic.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonSound.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonNotification.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonCredit.gameObject).onClick = ButtonOnClicked;
	}
	
	public void Show(object param) {
		GameCtrl.SetTimeScale(0f);
		if (!hasSetScale) {
			transform.localScale = Vector3.one;
			hasSetScale = true;
		}
		gameObject.SetActiveRecursively(true);
		// param must be a boxed UIWindows value, or the unboxing cast throws.
		whichCallMe = (UIWindows)param;

		EnableButtons();
		UpdateState();
		UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
		
		uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, WatingToShowFeatureView, AnimationOutFinished);
		// The credits button is hidden again on every Show.
		buttonCredit.gameObject.SetActiveRecursively(false);
	}
	
	public void WatingToShowFeatureView()
	{
		AndroidUnityInteract.showFeatureView(AndroidUnityInteract.FeatureViewPosType.MIDDLE);
	
	}
	
	/// <summary>
	/// Reverses Show: hides the feature view, disables the buttons, restores the time scale and
	/// removes the same escape listener.
	/// </summary>
	public void Hide(object param) {
		AndroidUnityInteract.hideFeatureView();
		DisableButtons();
		GameCtrl.RecoverTimeScale();
		UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
		
		uiAnimationCtrl.Hide(false);
	}
	
	public void AnimationOutFinished() {
		gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Each toggle sets the same on or off sprite name on both the button's normal sprite and its
	/// separate sprite, so the two always match.
	/// </summary>
	public void UpdateState() {
		if (GameDataSave.IsMusicOn) {
			buttonMusic.normalSprite = "BT_daKaiNiu";
			spriteMusic.spriteName = "BT_daKaiNiu";
		}
		else {
			buttonMusic.normalSprite = "BT_guanBiNiu";
			spriteMusic.spriteName = "BT_guanBiNiu";
				}
		
		if (GameDataSave.IsSFXOn) {
			
			buttonSound.normalSprite = "BT_daKaiNiu";
			spriteSound.spriteName = "BT_daKaiNiu";
		}
		else {
			
			buttonSound.normalSprite = "BT_guanBiNiu";
			spriteSound.spriteName = "BT_guanBiNiu";
		}
		
		if (GameDataSave.IsNotificationOn) {
			
			buttonNotification.normalSprite = "BT_daKaiNiu";
			spriteNotification.spriteName = "BT_daKaiNiu";
		}
		else {
			
			buttonNotification.normalSprite = "BT_guanBiNiu";
			spriteNotification.spriteName = "BT_guanBiNiu";
		}
	}
	
	/// <summary>
	/// These toggle the component's enabled flag, not UIButton.isEnabled.
	/// </summary>
	public void EnableButtons() {
		buttonBack.enabled = true;
		buttonMusic.enabled = true;
		buttonSound.enabled = true;
		buttonNotification.enabled = true;
		buttonCredit.enabled = true;
	}
	
	public void DisableButtons() {
		buttonBack.enabled = false;
		buttonMusic.enabled = false;
		buttonSound.enabled = false;
		buttonNotification.enabled = false;
		buttonCredit.enabled = false;
	}
	
	/// <summary>
	/// Escape acts as Back only while the back button's GameObject is active.
	/// </summary>
	public void KeyEscapeClicked() {
		if (buttonBack.gameObject.active) {
			ButtonOnClicked(buttonBack.gameObject);
		}
	}
	
	void ButtonOnClicked(GameObject button) {
		if (button == buttonBack.gameObject) {
			AudioController.GetInstance().PlaySound(AudioName.ui_button_close, 1f);
			
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Setting_Hide, null);
			// Settings is hidden first. Only a Pause opener gets its window shown again; MainMenu
			// and Shop need nothing more.
			switch(whichCallMe) {
			case UIWindows.MainMenu:
				break;
			case UIWindows.Pause:
				UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Pause_Show, null);
				break;
			case UIWindows.Shop:
				break;
			}
		}
		else if (button == buttonMusic.gameObject) {
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
			
			// Each toggle flips the saved flag, tells AudioController where one applies, and then
			// redraws the sprites.
			if (GameDataSave.IsMusicOn) {
				GameDataSave.IsMusicOn = false;
				AudioController.GetInstance().TurnOffMusic();
				UpdateState();
			}
			else {
				GameDataSave.IsMusicOn = true;
				AudioController.GetInstance().TurnOnMusic();
				UpdateState();
			}
		}
		else if (button == buttonSound.gameObject) {
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
			
			if (GameDataSave.IsSFXOn) {
				GameDataSave.IsSFXOn = false;
				AudioController.GetInstance().TurnOffEffect();
				UpdateState();
			}
			else {
				GameDataSave.IsSFXOn = true;
				AudioController.GetInstance().TurnOnEffect();
				UpdateState();
			}
		}
		else if (button == buttonNotification.gameObject) {
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
			if (GameDataSave.IsNotificationOn) {
				GameDataSave.IsNotificationOn = false;
				UpdateState();
			}
			else {
				GameDataSave.IsNotificationOn = true;
				UpdateState();
			}
		}
		else if (button == buttonCredit.gameObject) {
			// Credits replaces both settings and the main menu, and passes UISetting as the window
			// that opened it. No click sound is played here.
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Setting_Hide, null);
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MainMenu_Hide, null);
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Credits_Show, UIWindows.UISetting);
		}
	}
}
