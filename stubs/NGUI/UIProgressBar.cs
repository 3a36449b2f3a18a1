// Stands in for the NGUI library: UIProgressBar, UIScrollBar and UISlider (a value 0..1; a drag on the bar moves it; onChange on each change).
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
	static public UIProgressBar current;

	public List<EventDelegate> onChange = new List<EventDelegate>();
	float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			float val = Mathf.Clamp01(value);
			if (mValue == val) return;
			mValue = val;
			UIProgressBar was = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = was;
		}
	}

	// A drag across the bar's width (its widget's, else 100 pixels) moves the value from 0 to 1.
	protected virtual void OnDrag(Vector2 delta)
	{
		UIWidget w = GetComponent<UIWidget>();
		value += delta.x / (w != null ? w.width : 100f);
	}
}

public class UIScrollBar : UIProgressBar { }

public class UISlider : UIProgressBar { }
