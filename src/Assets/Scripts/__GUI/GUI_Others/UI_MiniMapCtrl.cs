/*
 * Defines the parameters for the mini map UI and the control that opens it. UI_MiniMapCtrl.Show
 * activates its object and hands the same MiniMapUIParam to the map texture part and to the icon
 * part. The pack button forwards clicks to the single listener set through SetMiniMapLisener.
 */
using UnityEngine;

///<summary>
/// 小地图参数对象
///</summary>
public class MiniMapUIParam
{
	public RenderTexture renderTexture ;
	public Transform tragetTransform ;
	public bool ShowIcons = true;

	public MiniMapUIParam(){}
	public MiniMapUIParam( RenderTexture _renderTexture, Transform _tragetTransform , bool _ShowIcons )
	{
		renderTexture = _renderTexture;
		tragetTransform = _tragetTransform;
		ShowIcons = _ShowIcons;
	}
}

public class UI_MiniMapCtrl : MonoBehaviour
{
	public UI_Common uiCommon ;
	
	//控制部件 - 小地图贴图部分
	public UI_MiniMap_MapCtrl uiMapCtrl;
	
	//控制部件 - 小地图图标部分
	public UI_MiniMap_IconCtrl uiIconCtrl;
	
	public UIButton buttonMiniMapPack;
	
	public delegate void ButtonClickLisener(UICommonButtons button);
	
	private ButtonClickLisener ButtonClickedMapRela;
	
	void Start()
	{
		UIEventListener.Get(buttonMiniMapPack.gameObject).onClick = ButtonOnClicked;
	}
	
	public void Show(object param)
	{
		gameObject.SetActiveRecursively(true);
		
		// The argument must be a MiniMapUIParam; any other type throws on this cast.
		MiniMapUIParam miniParam = (MiniMapUIParam)param;
		uiMapCtrl.Show(miniParam);
		uiIconCtrl.Show(miniParam);
	}
	
	public void Hide() 
	{
		gameObject.SetActiveRecursively(false);
	}
	
	public void EnableButtons()
	{
		buttonMiniMapPack.isEnabled = true;
	}
	
	public void DisableButtons()
	{
		buttonMiniMapPack.isEnabled = false;
	}
	/// <summary>
	/// Replaces any earlier listener; only one is kept.
	/// </summary>
	public void SetMiniMapLisener( ButtonClickLisener _ButtonClickedMapRela)
	{
		ButtonClickedMapRela = _ButtonClickedMapRela;
	}
	
	private void ButtonOnClicked(GameObject button)
	{
		if( button == buttonMiniMapPack.gameObject )
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal , 1.0F);
		
			// Before a listener is set, a click only plays the sound.
			if (ButtonClickedMapRela != null)
			{
				ButtonClickedMapRela(UICommonButtons.MiniMapPack);
			}
		}
	}
}
