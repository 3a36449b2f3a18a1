/*
 * A lazy loader for the rate dialog. Like the quick-draw creator, Init binds an existing child
 * named UI_Rate as the MonoInstance<UI_Rate> singleton, or creates it from UIPrefab/UI_Rate, while
 * holding a lock shared by every instance of this class. Hide passes the call on and can destroy
 * the UI afterwards.
 */
using System;
using UnityEngine;

public class UI_Rate_Creator : MonoBehaviour, UIBase
{
	public UICreator creator = new UICreator();

	private string prefabName = "UI_Rate";

	private static object _lock;

	/// <summary>
	/// The shared lock object is made once, when the class is first used.
	/// </summary>
	static UI_Rate_Creator()
	{
		UI_Rate_Creator._lock = new object();
	}

	public void Init()
	{
		object @lock = UI_Rate_Creator._lock;
		lock (@lock)
		{
			base.gameObject.active = true;
			if (MonoInstance<UI_Rate>.instance == null)
			{
				int childCount = base.transform.childCount;
				bool flag = false;
				for (int i = 0; i < childCount; i++)
				{
					Transform child = base.transform.GetChild(i);
					if (child.name.Equals(this.prefabName))
					{
						flag = true;
						MonoInstance<UI_Rate>.instance = child.GetComponent<UI_Rate>();
						break;
					}
				}
				if (!flag)
				{
					this.creator.createUI(base.transform, "UIPrefab/" + this.prefabName);
				}
			}
		}
	}

	public void Show(object param)
	{
	}

	public void Hide(object param)
	{
		if (MonoInstance<UI_Rate>.instance != null)
		{
			MonoInstance<UI_Rate>.instance.Hide(param);
		}
		if (this.creator.willDestroy)
		{
			// Before destruction, the out-finish step runs directly instead of waiting for the
			// animation callback. This deactivates the dialog and runs its fighting-scene hint
			// before destroyUI.
			if (MonoInstance<UI_Rate>.instance != null)
			{
				MonoInstance<UI_Rate>.instance.AnimationOutFinished();
			}
			this.creator.destroyUI();
		}
		base.gameObject.active = true;
	}

	public void EnableButtons()
	{
		if (MonoInstance<UI_Rate>.instance != null)
		{
			MonoInstance<UI_Rate>.instance.EnableButtons();
		}
	}

	public void DisableButtons()
	{
		if (MonoInstance<UI_Rate>.instance != null)
		{
			MonoInstance<UI_Rate>.instance.DisableButtons();
		}
	}
}
