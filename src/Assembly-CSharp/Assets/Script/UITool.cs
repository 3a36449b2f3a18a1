/*
 * Sets label text for a button or label, doing nothing when no label exists.
 */
using UnityEngine;

public class UITool
{
	public static void setText(UIButton button, string text)
	{
		UITool.setText(button.GetComponentInChildren<UILabel>(), text);
	}

	public static void setText(UILabel label, string text)
	{
		if (label != null)
		{
			label.text = text;
		}
	}
}
