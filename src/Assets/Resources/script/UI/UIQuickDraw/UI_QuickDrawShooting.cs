/*
 * The in-round HUD for quick-draw shooting. It shows the round label, places a colour-coded
 * can-shoot marker over a target, and owns the back button that opens the give-up dialog. Screen
 * presses and virtual-joystick events are written into static InputPool fields rather than handled
 * here. The dialog's Yes or No comes back through UIGiveUpButton. Both choices set time scale back
 * to 1, which undoes the 0 set when the dialog opened.
 */
using UnityEngine;

public class UI_QuickDrawShooting : MonoBehaviour
{
	private UI_QuickDraw uiQuickDraw;

	public UI_QuickDrawGiveUp uiGiveUp;

	public UIButton buttonBack;

	public UILabel lRountNum;

	public UIButton buttonFullScreen;

	public UISprite SpriteCanShoot;

	public UIFollowing canShootFollow;

	private bool buttonEnable = true;

	private void Start()
	{
		UIEventListener.Get(this.buttonBack.gameObject).onClick = new UIEventListener.VoidDelegate(this.ButtonOnClicked);
		UIEventListener.Get(this.buttonFullScreen.gameObject).onPress = new UIEventListener.BoolDelegate(this.ButtonOnPressing);
	}

	private void Update()
	{
		if (!this.buttonEnable)
		{
			return;
		}
	}

	/// <summary>
	/// Time scale is set to 1 here in case a paused dialog was left open. Hide(true) closes any
	/// give-up dialog without an animation. The can-shoot sprite starts hidden.
	/// </summary>
	public void Show(UI_QuickDraw _uiSP)
	{
		GameCtrl.SetTimeScale(1f);
		this.uiQuickDraw = _uiSP;
		base.gameObject.SetActiveRecursively(true);
		this.UpdateShowingState();
		this.EnableButtons();
		this.uiGiveUp.Hide(true);
		this.SpriteCanShoot.gameObject.SetActiveRecursively(false);
	}

	public void Hide()
	{
		// The shared joystick is hidden before this panel is deactivated, so it does not stay on
		// screen after the round.
		UI_Manage.GetInstance().uiCommon.Hide(UICommonType.MyJoystick);
		base.gameObject.SetActiveRecursively(false);
	}

	public void EnableButtons()
	{
		this.buttonEnable = true;
		this.buttonBack.isEnabled = true;
		this.uiGiveUp.EnableButtons();
	}

	/// <summary>
	/// This also disables the give-up dialog's buttons. Its Show turns them back on when it opens.
	/// </summary>
	public void DisableButtons()
	{
		this.buttonEnable = false;
		this.buttonBack.isEnabled = false;
		this.uiGiveUp.DisableButtons();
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
			// Buttons are disabled before the dialog opens, so the back button cannot be pressed
			// again underneath it.
			this.DisableButtons();
			this.uiGiveUp.Show(this);
		}
	}

	private void ButtonOnPressing(GameObject button, bool press)
	{
		// Only the press-down edge sets the flag. A release (press false) leaves it as it is.
		if (button == this.buttonFullScreen.gameObject && press)
		{
			InputPool.HasTouchedScreen = true;
		}
	}

	public void UIGiveUpButton(SelectedButton button)
	{
		if (button != SelectedButton.Yes)
		{
			if (button == SelectedButton.No)
			{
				// No resumes time, animates the dialog out and re-enables the back button.
				GameCtrl.SetTimeScale(1f);
				this.uiGiveUp.Hide(false);
				this.EnableButtons();
			}
		}
		else
		{
			// Yes resumes time before handing over to the controller's give-up handling.
			GameCtrl.SetTimeScale(1f);
			GameCtrl.GetInstance().QdShootingGiveUp();
		}
	}

	public void SetMyJoystickEnable(bool enable)
	{
		if (enable)
		{
			// All three joystick callbacks are registered each time it is enabled. Disabling only
			// hides the joystick.
			UI_Manage.GetInstance().uiCommon.Show(UICommonType.MyJoystick, null);
			UI_Manage.GetInstance().uiCommon.uiJoystick.SetJoystickStart(new MyJoystick.JoystickEventHandler(this.On_JoystickMoveStart));
			UI_Manage.GetInstance().uiCommon.uiJoystick.SetJoystickHolding(new MyJoystick.JoystickEventHandler(this.On_JoystickHolding));
			UI_Manage.GetInstance().uiCommon.uiJoystick.SetJoystickEnd(new MyJoystick.JoystickEventHandler(this.On_JoystickMoveEnd));
		}
		else
		{
			UI_Manage.GetInstance().uiCommon.Hide(UICommonType.MyJoystick);
		}
	}

	public void On_JoystickMoveStart(Vector2 preJoystickPos, Vector2 joystickPos)
	{
		InputPool.IsTouchRockBegin = true;
		InputPool.IsTouchingRock = true;
		// At the start both positions are the same point, so the first movement delta from
		// InputPool is zero.
		InputPool.RockPreTouchingPos = joystickPos;
		InputPool.RockTouchingPos = joystickPos;
	}

	public void On_JoystickHolding(Vector2 preJoystickPos, Vector2 joystickPos)
	{
		InputPool.IsTouchingRock = true;
		InputPool.RockPreTouchingPos = preJoystickPos;
		InputPool.RockTouchingPos = joystickPos;
	}

	public void On_JoystickMoveEnd(Vector2 preJoystickPos, Vector2 joystickPos)
	{
		InputPool.IsTouchRockBegin = false;
		InputPool.IsTouchingRock = false;
		// isTouchRockEnd is set here, but nothing in this file clears it.
		InputPool.isTouchRockEnd = true;
		InputPool.RockPreTouchingPos = preJoystickPos;
		InputPool.RockTouchingPos = joystickPos;
	}

	public void UpdateShowingState()
	{
		// For example, currentRound 3 gives the text 第3回合.
		this.lRountNum.text = "第" + QuickDrawCtrl.currentRound + "回合";
	}

	public void SetCanShootUiActive(bool enable)
	{
		this.canShootFollow.SetUIFollowActive(enable);
	}

	public void SetCanShootUiTarget(Transform target, Camera uiCamera, Camera mainCamera)
	{
		this.canShootFollow.SetTarget(target, uiCamera, mainCamera);
	}

	public void SetCanShootUiCanShoot(bool canShoot)
	{
		// true selects the green sprite and false selects the red one.
		if (canShoot)
		{
			this.SpriteCanShoot.spriteName = "UI_Duel_green";
		}
		else
		{
			this.SpriteCanShoot.spriteName = "UI_Duel_red";
		}
	}
}
