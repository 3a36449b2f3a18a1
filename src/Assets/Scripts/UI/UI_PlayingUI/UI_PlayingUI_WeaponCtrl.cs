/*
 * Wires the weapon switcher on the playing HUD. Start binds the left and right arrow buttons, and
 * each click plays the normal button sound and steps UI_PlayingUI_WeaponList one way.
 * ChangedWeapon passes the chosen weapon up to the parent UI_PlayingUI, so Show must run first,
 * since it stores that parent and initializes the list items.
 */
using UnityEngine;

public class UI_PlayingUI_WeaponCtrl : MonoBehaviour
{
	public UIButton buttonLeft;
	public UIButton buttonRight;	
	public UI_PlayingUI_WeaponList uiWeaponList;
	
	[HideInInspector]
	public UI_PlayingUI uiPlayingUI;
	
	void Start()
	{
		UIEventListener.Get(buttonLeft.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonRight.gameObject).onClick = ButtonOnClicked;
	}

	public void Show(UI_PlayingUI uiParent)
	{
		uiPlayingUI = uiParent;
		
		int gunKindID = MyPlayerLoader.GetMyPlayerRealtimeData().gun_kind_ID;
		
		uiWeaponList.InitItems();
	}
	
	public void ChangedWeapon(int ID, bool isGun)
	{	
		uiPlayingUI.ChangedWeapon(ID, isGun);
	}
	
	/// <summary>
	/// Enables both arrows and the list's own buttons together; DisableButtons mirrors this.
	/// </summary>
	public void EnableButtons()
	{
		buttonLeft.isEnabled = true;
		buttonRight.isEnabled = true;
		
		uiWeaponList.EnableButtons();
	}
	public void DisableButtons()
	{
		buttonLeft.isEnabled = false;
		buttonRight.isEnabled = false;
		
		uiWeaponList.DisableButtons();
	}
	
	public void ButtonOnClicked(GameObject button)
	{
		if (button == buttonLeft.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1.0f);
			
			uiWeaponList.ButtonLeftClicked();
		}
		else if (button == buttonRight.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1.0f);
			
			uiWeaponList.ButtonRightClicked();
		}
	}
}
