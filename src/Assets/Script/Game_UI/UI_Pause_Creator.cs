/*
 * Finds or creates the pause panel under this object on demand and forwards the UIBase calls to
 * it. Init runs under a static lock. It reuses a child named UI_Pause as the shared instance, or
 * otherwise asks UICreator to build one from the UIPrefab/UI_Pause resource. Show always runs Init
 * first, while the other calls do nothing when no instance exists.
 */
using UnityEngine;

public class UI_Pause_Creator : MonoBehaviour, UIBase
{
	public UICreator creator = new UICreator();

	private string prefabName = "UI_Pause";

	private static object _lock = new object();

	public void Init()
	{
		lock (_lock)
		{
			base.gameObject.active = true;
			// The child search and creation run only when no instance is set yet.
			if (MonoInstance<UI_Pause>.instance == null)
			{
				int childCount = base.transform.childCount;
				bool found = false;
				for (int i = 0; i < childCount; i++)
				{
					if (base.transform.GetChild(i).name.Equals(prefabName))
					{
						found = true;
						MonoInstance<UI_Pause>.instance = base.transform.GetChild(i).GetComponent<UI_Pause>();
						break;
					}
				}
				if (!found)
				{
					creator.createUI(base.transform, "UIPrefab/" + prefabName);
				}
			}
		}
	}

	public void Show(object param)
	{
		Init();
		MonoInstance<UI_Pause>.instance.Show(param);
	}

	public bool IsShowing()
	{
		if (MonoInstance<UI_Pause>.instance != null)
		{
			return MonoInstance<UI_Pause>.instance.IsShowing();
		}
		return false;
	}

	public void Hide(object param)
	{
		if (MonoInstance<UI_Pause>.instance != null)
		{
			MonoInstance<UI_Pause>.instance.Hide(param);
		}
		// When the creator is flagged to destroy, the panel is deactivated at once instead of
		// waiting for its hide animation, and then the created UI is destroyed.
		if (creator.willDestroy)
		{
			if (MonoInstance<UI_Pause>.instance != null)
			{
				MonoInstance<UI_Pause>.instance.AnimationOutFinished();
			}
			creator.destroyUI();
		}
		base.gameObject.active = true;
	}

	public void EnableButtons()
	{
		if (MonoInstance<UI_Pause>.instance != null)
		{
			MonoInstance<UI_Pause>.instance.EnableButtons();
		}
	}

	public void DisableButtons()
	{
		if (MonoInstance<UI_Pause>.instance != null)
		{
			MonoInstance<UI_Pause>.instance.DisableButtons();
		}
	}

	public void UpdateState()
	{
		if (MonoInstance<UI_Pause>.instance != null)
		{
			MonoInstance<UI_Pause>.instance.UpdateState();
		}
	}
}
