/*
 * A later SetOnClickedListener replaces the earlier listener. With the component disabled or no
 * listener set, a click does nothing.
 */
using UnityEngine;

// 接收 NGUI 的 OnClick，在启用时通知监听者
public class MyOnClick : MonoBehaviour
{
	public delegate void OnClickedListener();

	private OnClickedListener onClickedListener;

	public void SetOnClickedListener(OnClickedListener listener)
	{
		onClickedListener = listener;
	}

	void OnClick()
	{
		if (enabled && onClickedListener != null)
		{
			onClickedListener();
		}
	}
}
