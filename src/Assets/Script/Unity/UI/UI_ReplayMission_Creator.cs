/*
 * Finds or creates the UI_ReplayMission window under this object and forwards Show, Hide, button
 * and refresh calls to the shared instance, skipping them while none exists. Show runs Init first,
 * and Hide may destroy the window when the creator is flagged to do so.
 */
using UnityEngine;

public class UI_ReplayMission_Creator : MonoBehaviour, UIBase
{
	public UICreator creator = new UICreator();
	private string prefabName = "UI_ReplayMission";
		
	private static System.Object _lock = new System.Object();
	public void Init()
	{
		lock (_lock)
		{
			this.gameObject.active = true;
			// A child with the prefab's name is reused before anything is loaded from the UIPrefab
			// path.
			if (MonoInstance<UI_ReplayMission>.instance == null)
			{
				int childCount = this.transform.childCount;
				bool FindPlayingUICreator = false;
				for (int i = 0; i < childCount; i++)
				{
					if (this.transform.GetChild(i).name.Equals(prefabName))
					{
						FindPlayingUICreator = true;
						MonoInstance<UI_ReplayMission>.instance = this.transform.GetChild(i).GetComponent<UI_ReplayMission>();
						break;
					}
				}
				if (!FindPlayingUICreator)
				{
					creator.createUI(this.transform, "UIPrefab/" + prefabName);
				}
			}	
		}
	}

	public void Show(object param)
	{
		Init();
		MonoInstance<UI_ReplayMission>.instance.Show(param);
	}
	
	public void Hide(object param)
	{
		
		if (MonoInstance<UI_ReplayMission>.instance != null)
		{
			MonoInstance<UI_ReplayMission>.instance.Hide(param);
		}
		// With willDestroy set, the window is deactivated at once instead of waiting for the close
		// animation, then destroyed.
		if (creator.willDestroy)
		{
			if (MonoInstance<UI_ReplayMission>.instance != null)
			{
				MonoInstance<UI_ReplayMission>.instance.AnimationOutFinished();
			}
			creator.destroyUI();
		}
		this.gameObject.active = true;
		
	}
	
	public void EnableButtons()
	{
		if (MonoInstance<UI_ReplayMission>.instance != null)
		{
			MonoInstance<UI_ReplayMission>.instance.EnableButtons();
		}
	}
	
	public void DisableButtons()
	{
		if (MonoInstance<UI_ReplayMission>.instance != null)
		{
			MonoInstance<UI_ReplayMission>.instance.DisableButtons();
		}
	}
	
	public void UpdateState()
	{
		if (MonoInstance<UI_ReplayMission>.instance != null)
		{
			MonoInstance<UI_ReplayMission>.instance.UpdateState();
		}
	}
}
