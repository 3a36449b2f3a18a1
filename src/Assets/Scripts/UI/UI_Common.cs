/*
 * Holds the shared HUD parts and routes Show and Hide by UICommonType to the right one. Back,
 * Coin_Gem and Blood all go to the same UI_Common_BackMoneyBlood, which handles each group on its
 * own. EnableButtons re-enables only the back/money/blood buttons and the mini-map buttons.
 */
using UnityEngine;

// 各界面共用的部件：返回/金币钻石/血瓶、加载、提示文字、新手引导、摇杆、镜头旋转、小地图
public class UI_Common : MonoBehaviour
{
	public UI_Common_BackMoneyBlood uiBackMoneyBlood;
	public UI_Loading uiLoading;
	public UI_WordsHintAlpha uiWordHints;
	public UI_Tutorial uiTutorial;
	public MyJoystick uiJoystick;
	public UI_ForCameraRotate uiForCameraRotate;
	public UI_MiniMapCtrl uiMiniMapCtrl;

	void Awake()
	{
		// 启动时只显示加载条
		Hide(UICommonType.Back);
		Hide(UICommonType.Coin_Gem);
		Hide(UICommonType.Blood);
		Hide(UICommonType.MyJoystick);
		Hide(UICommonType.UICamerRotate);
		// The hint label is only deactivated here; playing a hint reactivates it.
		uiWordHints.gameObject.SetActiveRecursively(false);
		uiTutorial.Hide();
		uiMiniMapCtrl.Hide();
	}

	public void Show(UICommonType type, UI_Common_BackMoneyBlood.ButtonClickLisener lisener = null)
	{
		switch (type) {
		case UICommonType.Back:
		case UICommonType.Coin_Gem:
		case UICommonType.Blood:
			// The listener is stored per type, so the back button and the plus buttons can report
			// to different handlers.
			uiBackMoneyBlood.Show(type, lisener);
			break;
		case UICommonType.Loading:
			uiLoading.Show();
			break;
		case UICommonType.MyJoystick:
			uiJoystick.Show();
			break;
		case UICommonType.UICamerRotate:
			uiForCameraRotate.Show(CameraDragArea.Fullscreen);
			if (GameCtrl.GetInstance() != null) // Show 清掉了拖动, 战斗中还给相机
				uiForCameraRotate.SetDragDelegegate(GameCtrl.GetInstance().cameraCtrl.cameraTBOrbit.OnDrag);
			break;
		}
	}

	public void Hide(UICommonType type)
	{
		switch (type) {
		case UICommonType.Back:
		case UICommonType.Coin_Gem:
		case UICommonType.Blood:
			uiBackMoneyBlood.Hide(type);
			break;
		case UICommonType.Loading:
			uiLoading.Hide();
			break;
		case UICommonType.MyJoystick:
			uiJoystick.Hide();
			break;
		case UICommonType.UICamerRotate:
			uiForCameraRotate.Hide();
			break;
		}
	}

	public void EnableButtons()
	{
		uiBackMoneyBlood.EnableButtons();
		uiMiniMapCtrl.EnableButtons();
	}
}
