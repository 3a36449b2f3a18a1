/*
 * Backpack side panel of tab buttons above a fixed pool of item rows. Choosing a tab recolours and
 * shifts the tab buttons, turns on as many rows as that tab needs and fills each with one
 * drop-goods type; the remaining rows are turned off. curPackWindow records the open tab so
 * choosing it again does nothing, and Hide resets it so the next Show rebuilds. Update also ends
 * the tutorial on any key, tap or click during the map-item expand steps.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Map_BackPackCtrl : MonoBehaviour {
	public UI_Map uiMap;
	public UI_Map_PackExpand uiPackExpand;
	public UI_Map_PackSell uiPackSell;
	public UIButton buttonBlood;
	public UIButton buttonBullet;
	public UIButton buttonGunPart;
	public UIButton buttonAniSkin;
	public UISprite BloodFront;
	public UISprite BulletFront;
	public UISprite GunPartFront;
	public UISprite AniSkinFront;
	public List<UI_Map_BackPackItem> uiMapList = new List<UI_Map_BackPackItem>();
	
	/// <summary>
	/// PackWindow.Null after Hide. SetEquipmentType compares against it to skip rebuilding the tab
	/// already shown.
	/// </summary>
	private PackWindow curPackWindow;
	
	/// <summary>
	/// With these defaults, an unfocused tab sits at x -350 and the focused one at -358, 8 units
	/// further left; its front tint goes from gray to white.
	/// </summary>
	public float NormalXpos = -350;
	public float FocusXpos = -358;
	public Color NormalColor = Color.gray;
	public Color FocusColor = Color.white;

	public float ItemStartY = 104;
	public float ItemBetweenY = 74;
	
	// Use this for initialization
	void Start ()
	{
		UIEventListener.Get(buttonBlood.gameObject).onClick = new UIEventListener.VoidDelegate(ButtonOnClicked);
		UIEventListener.Get(buttonBullet.gameObject).onClick = new UIEventListener.VoidDelegate(ButtonOnClicked);
		UIEventListener.Get(buttonGunPart.gameObject).onClick = new UIEventListener.VoidDelegate(ButtonOnClicked);
		UIEventListener.Get(buttonAniSkin.gameObject).onClick = new UIEventListener.VoidDelegate(ButtonOnClicked);
	}
	/// <summary>
	/// During any of the five MapItem expand tutorial steps, Escape, the start of the first touch
	/// or a left mouse click jumps the tutorial to FinishedAll. Other steps are ignored.
	/// </summary>
	void Update()
	{
		switch (UI_Manage.GetInstance ().uiCommon.uiTutorial.GetCurStep ()) {
		case TutorialStep.MapItem0_Expand:
		case TutorialStep.MapItem1_Expand:
		case TutorialStep.MapItem2_Expand:
		case TutorialStep.MapItem3_Expand:
		case TutorialStep.MapItem4_Expand:
			if (Input.GetKeyDown (KeyCode.Escape) ||
					(Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Began) ||
					Input.GetMouseButtonDown (0)) {
							UI_Manage.GetInstance ().uiCommon.uiTutorial.SetTutorialShow (TutorialStep.FinishedAll);
					}
			break;
		default:
			break;
		}
	}
	public void Show(PackWindow window,UI_Map uiParent)
	{
		// Must be set before any click arrives, because ButtonOnClicked reaches uiMap.uiMapCtrl.
		uiMap = uiParent;
		SetEquipmentType (window);
		uiPackExpand.Hide (true);
		uiPackSell.Hide (true);
	}
	public void Hide()
	{
		// Reset so the next Show on the same tab is not skipped by SetEquipmentType's equality
		// check.
		curPackWindow = PackWindow.Null;
		gameObject.SetActiveRecursively (false);
	}
	
	public void EnableButtons()
	{
		buttonBlood.isEnabled = true;
		buttonBullet.isEnabled = true;
		buttonGunPart.isEnabled = true;
		buttonAniSkin.isEnabled = true;
	}
	public void DisableButtons()
	{
		buttonBlood.isEnabled = false;
		buttonBullet.isEnabled = false;
		buttonGunPart.isEnabled = false;
		buttonAniSkin.isEnabled = false;
	}
	
	/// <summary>
	/// Choosing the tab already open returns at once; for example, clicking Blood while Blood is
	/// open does not refresh the rows. Use UpdateState() to refresh in place. curPackWindow changes
	/// only after the buttons and rows are updated.
	/// </summary>
	public void SetEquipmentType(PackWindow type)
	{
		if (curPackWindow == type)
						return;
		SetEquipButton (type);
		UpdateState (type);
		curPackWindow = type;
	}
	
	public void UpdateState()
	{
		UpdateState (curPackWindow);
	}
	/// <summary>
	/// Rows are filled by index, so uiMapList needs at least five entries for the gun part and skin
	/// tabs. An unhandled type such as Null leaves the rows untouched.
	/// </summary>
	public void UpdateState(PackWindow type)
	{
		switch (type) {
		case PackWindow.Blood:
			SetItemNumber(2);
			uiMapList[0].Show(this,DropGoodsType.BloodVial);
			uiMapList[1].Show(this,DropGoodsType.BigBloodVial);
			break;
		case PackWindow.Bullet:
			SetItemNumber(3);
			uiMapList[0].Show(this,DropGoodsType.PistolAmmo);
			uiMapList[1].Show(this,DropGoodsType.ShotgunAmmo);
			uiMapList[2].Show(this,DropGoodsType.RifleAmmo);
			break;
		case PackWindow.GunPart:
			SetItemNumber(5);
			uiMapList[0].Show(this,DropGoodsType.GunPart1);
			uiMapList[1].Show(this,DropGoodsType.GunPart2);
			uiMapList[2].Show(this,DropGoodsType.GunPart3);
			uiMapList[3].Show(this,DropGoodsType.GunPart4);
			uiMapList[4].Show(this,DropGoodsType.WHISKY);
			break;
		case PackWindow.AniSkin:
			SetItemNumber(5);
			uiMapList[0].Show(this,DropGoodsType.FoxSkin);
			uiMapList[1].Show(this,DropGoodsType.DeerSkin);
			uiMapList[2].Show(this,DropGoodsType.WolfSkin);
			uiMapList[3].Show(this,DropGoodsType.BearSkin);
			uiMapList[4].Show(this,DropGoodsType.CheetahSkin);
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// Clamps number to 0..uiMapList.Count, then activates the first number rows and deactivates
	/// the rest. For example, 3 with five rows shows rows 0-2 and hides rows 3-4.
	/// </summary>
	private void SetItemNumber(int number)
	{
		if (number < 0)
						number = 0;
		if (number > uiMapList.Count)
						number = uiMapList.Count;
		for (int i=0; i<number; i++) {
			uiMapList[i].gameObject.SetActiveRecursively(true);
		}
		for (int i=number; i<uiMapList.Count; i++) {
			uiMapList[i].gameObject.SetActiveRecursively(false);
		}
	}
	
	private void SetEquipButton(PackWindow type)
	{
		// All tabs are reset to normal colour and x before the chosen one is focused, so at most
		// one tab looks focused afterwards. Only x changes; y and z are kept.
		BloodFront.color = NormalColor;
		BulletFront.color = NormalColor;
		GunPartFront.color = NormalColor;
		AniSkinFront.color = NormalColor;
		Vector3 v = Vector3.zero;
		v = buttonBlood.transform.localPosition;
		v.x = NormalXpos;
		buttonBlood.transform.localPosition = v;
		v = buttonBullet.transform.localPosition;
		v.x = NormalXpos;
		buttonBullet.transform.localPosition = v;
		v = buttonGunPart.transform.localPosition;
		v.x = NormalXpos;
		buttonGunPart.transform.localPosition = v;
		v = buttonAniSkin.transform.localPosition;
		v.x = NormalXpos;
		buttonAniSkin.transform.localPosition =v;
		
		switch (type) {
		case PackWindow.Blood:
			BloodFront.color = FocusColor;
			v = buttonBlood.transform.localPosition;
			v.x = FocusXpos;
			buttonBlood.transform.localPosition = v;
			break;
		case PackWindow.Bullet:
			BulletFront.color = FocusColor;
			v = buttonBullet.transform.localPosition;
			v.x = FocusXpos;
			buttonBullet.transform.localPosition = v;
			break;
		case PackWindow.GunPart:
			GunPartFront.color = FocusColor;
			v = buttonGunPart.transform.localPosition;
			v.x = FocusXpos;
			buttonGunPart.transform.localPosition = v;
			break;
		case PackWindow.AniSkin:
			AniSkinFront.color = FocusColor;
			v = buttonAniSkin.transform.localPosition;
			v.x = FocusXpos;
			buttonAniSkin.transform.localPosition = v;
			break;
		default:
			break;
		}	
	}
	
	private void ButtonOnClicked(GameObject button)
	{
		// Any click first hides the animal skin hints on the map. Each tab button then plays the
		// click sound and switches tabs.
		uiMap.uiMapCtrl.HideAnimalSkinHints ();
		if (button == buttonBlood.gameObject) {
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal,1.0f);
			SetEquipmentType(PackWindow.Blood);
		}else if(button == buttonBullet.gameObject) {
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal,1.0f);
			SetEquipmentType(PackWindow.Bullet);
		}else if (button == buttonGunPart.gameObject) {
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal,1.0f);
			SetEquipmentType(PackWindow.GunPart);
		}else if (button == buttonAniSkin.gameObject) {
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal,1.0f);
			SetEquipmentType(PackWindow.AniSkin);
		}
	}
}
