/*
 * Drives the in-game pause panel. Show sets the time scale to zero, enables the buttons, refreshes
 * the music and sound toggle sprites, registers an escape-key handler with UI_Manage and starts an
 * alpha-scale show animation. Hide undoes these steps in roughly reverse order and plays the hide
 * animation. All six buttons share one click handler, which identifies the clicked object and
 * either sends a message to UI_Manage or flips a saved audio setting and repaints it through
 * UpdateState.
 */
using System.Collections;
using UnityEngine;

public class UI_Pause : MonoInstance<UI_Pause>, UIBase
{
	public UI_AnimationCtrl uiAnimationCtrl;

	public UIButton buttonBack;

	public UIButton buttonAchevement;

	public UIButton buttonMainMenu;

	public UIButton buttonCharacters;

	public UIButton buttonMusic;

	public UISprite spriteMusic;

	public UISprite spriteSound;

	public UIButton buttonSound;

	/// <summary>
	/// Set from Show's param by unboxing to int and then casting to UIWindows, so callers must pass
	/// a boxed int or UIWindows value; a null param keeps the previous value.
	/// </summary>
	private UIWindows whichCallMe;

	public GameObject AchievementPoint;

	/// <summary>
	/// Makes Show reset the local scale to one only on its first call; later calls leave the scale
	/// as they find it.
	/// </summary>
	private bool hasSetScale;

	private bool buttonEnable = true;

	private void Start()
	{
		// Every button gets the same handler, which tells them apart by comparing the clicked
		// GameObject against each button field.
		UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonAchevement.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonMainMenu.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonCharacters.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonMusic.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonSound.gameObject).onClick = ButtonOnClicked;
	}

	private void Update()
	{
		if (!buttonEnable)
		{
			return;
		}
	}

	public void Show(object param)
	{
		Adunion4Unity.Instance.HiddenVideoIcon();
		AdVedioCallBack.Instance.ShowDelayFullScreen("11");
		Debug.Log("+++ UI_Pause.Show(Object) : Void");
		GameCtrl.SetTimeScale(0f);
		if (!hasSetScale)
		{
			base.transform.localScale = Vector3.one;
			hasSetScale = true;
		}
		base.gameObject.SetActiveRecursively(true);
		if (param != null)
		{
			whichCallMe = (UIWindows)(int)param;
		}
		// Buttons are re-enabled here because Hide disables them, and the toggle sprites are
		// refreshed in case the saved audio flags changed while the panel was hidden.
		EnableButtons();
		UpdateState();
		// This handler stays registered until Hide pops the same delegate, so Show and Hide must
		// be called in pairs.
		UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
		// AnimationOutFinished is handed to the animation controller; whenever it is invoked, it
		// deactivates the panel's whole object tree.
		uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);
		AndroidUnityInteract.showFeatureView(AndroidUnityInteract.FeatureViewPosType.MIDDLE);
		if (GameDataSave.HasPlayedTutorial && AndroidUnityInteract.GetShowFullScreenLastTimeDuration() >= 60f)
		{
			StartCoroutine(WaitingToShowAds());
		}
	}

	private IEnumerator WaitingToShowAds()
	{
		float delayTime = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup - delayTime < 0.1f)
		{
			yield return null;
		}
	}

	public bool IsShowing()
	{
		// Reads the object's own active flag. Hide does not change this flag; AnimationOutFinished
		// does, so the panel still reports showing until that runs.
		return base.gameObject.active;
	}

	public void Hide(object param)
	{
		if (Adunion4Unity.needVideoIcon2)
		{
			Adunion4Unity.Instance.ShowVideoIcon2();
		}
		Debug.Log("+++ UI_Pause.Hide(Object) : Void");
		// Buttons are disabled before the hide animation starts, so they cannot be clicked while
		// it plays.
		DisableButtons();
		GameCtrl.RecoverTimeScale();
		UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
		AndroidUnityInteract.hideFeatureView();
		uiAnimationCtrl.Hide(isHidden: false);
	}

	public void AnimationOutFinished()
	{
		base.gameObject.SetActiveRecursively(false);
	}

	public void UpdateState()
	{
		// Each toggle uses the same two sprite names, the first when the setting is on and the
		// second when it is off, written to both the button's normal sprite and the separate
		// sprite.
		if (GameDataSave.IsMusicOn)
		{
			buttonMusic.normalSprite = "BT_daKaiNiu";
			spriteMusic.spriteName = "BT_daKaiNiu";
		}
		else
		{
			buttonMusic.normalSprite = "BT_guanBiNiu";
			spriteMusic.spriteName = "BT_guanBiNiu";
		}
		if (GameDataSave.IsSFXOn)
		{
			buttonSound.normalSprite = "BT_daKaiNiu";
			spriteSound.spriteName = "BT_daKaiNiu";
		}
		else
		{
			buttonSound.normalSprite = "BT_guanBiNiu";
			spriteSound.spriteName = "BT_guanBiNiu";
		}
		// The reward marker is updated only while the achievement button is active; otherwise it
		// keeps its last state.
		if (buttonAchevement.gameObject.active)
		{
			AchievementPoint.SetActiveRecursively(AchievementLoader.GetCanReward());
		}
	}

	/// <summary>
	/// The achievement button is not in this list or in DisableButtons, so it stays clickable
	/// whenever it is active.
	/// </summary>
	public void EnableButtons()
	{
		buttonEnable = true;
		buttonBack.isEnabled = true;
		buttonMainMenu.isEnabled = true;
		buttonCharacters.isEnabled = true;
		buttonMusic.isEnabled = true;
		buttonSound.isEnabled = true;
	}

	public void DisableButtons()
	{
		buttonEnable = false;
		buttonBack.isEnabled = false;
		buttonMainMenu.isEnabled = false;
		buttonCharacters.isEnabled = false;
		buttonMusic.isEnabled = false;
		buttonSound.isEnabled = false;
	}

	public void KeyEscapeClicked()
	{
		// Escape is ignored while the back button is inactive. If a small full-screen view is
		// showing, escape closes that view first, and closing the panel then takes a second press.
		if (buttonBack.gameObject.active)
		{
			if (AndroidUnityInteract.isFullScreenSmallShowing())
			{
				AndroidUnityInteract.hideFullScreenSmall();
			}
			else
			{
				ButtonOnClicked(buttonBack.gameObject);
			}
		}
	}

	private void ButtonOnClicked(GameObject button)
	{
		// This runs for every click, before the button is identified.
		AdVedioCallBack.Instance.CancelPauseAd();
		Debug.Log("+++ UI_pause.ButtonOnClicked(GameObject) : Void");
		if (button == buttonBack.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_close, 1f);
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Pause_Hide, null);
		}
		else if (button == buttonAchevement.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
			// UIWindows.Pause is passed as the parameter, which is the same kind of value this
			// panel reads into whichCallMe.
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Achievement_Show, UIWindows.Pause);
		}
		else if (button == buttonMainMenu.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Pause_Hide, null);
			// Forces the time scale back to 1 no matter what value the hide message left, then
			// quits to a scene chosen by GameSystemSetting.IsVeryBadPhone.
			GameCtrl.SetTimeScale(1f);

            if (GameSystemSetting.IsVeryBadPhone())
            {
                GameCtrl.GetInstance().Quit(GameScenes.Bar, SceneState.ForUI);
            }
			else
			{
				GameCtrl.GetInstance().Quit(GameScenes.NoviceVillage, SceneState.ForUI);
            }


		}
		else if (button == buttonCharacters.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Character_Show, null);
		}
		else if (button == buttonMusic.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
			// The flag is saved first, then the audio is switched, and then UpdateState repaints
			// from the saved flag, so the sprite matches GameDataSave.
			if (GameDataSave.IsMusicOn)
			{
				GameDataSave.IsMusicOn = false;
				AudioController.GetInstance().TurnOffMusic();
				UpdateState();
			}
			else
			{
				GameDataSave.IsMusicOn = true;
				AudioController.GetInstance().TurnOnMusic();
				UpdateState();
			}
		}
		else
		{
			// Any other object returns here with no effect beyond the CancelPauseAd call already
			// made.
			if (!(button == buttonSound.gameObject))
			{
				return;
			}
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
			if (GameDataSave.IsSFXOn)
			{
				GameDataSave.IsSFXOn = false;
				AudioController.GetInstance().TurnOffEffect();
				UpdateState();
			}
			else
			{
				GameDataSave.IsSFXOn = true;
				AudioController.GetInstance().TurnOnEffect();
				UpdateState();
			}
		}
	}
}
