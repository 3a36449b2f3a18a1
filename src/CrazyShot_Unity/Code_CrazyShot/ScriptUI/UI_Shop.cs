/*
 * Holds the target shop window, the calling window and an optional extra argument, used when
 * switching shop windows.
 */
using UnityEngine;

///////////////
//切换窗口的时候的参数
public struct ShopParam
{
	//窗口参数
	public ShopWindow window;
	public UIWindows whichCall;
	
	//额外的参数
	public System.Object extraParam;
	
	public ShopParam(ShopWindow win, UIWindows which, System.Object _extraParam = null)
	{
		window = win;
		whichCall = which;
		extraParam = _extraParam;
	}
}
