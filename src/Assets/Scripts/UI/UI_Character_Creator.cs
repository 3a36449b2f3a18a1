/*
 * Sets up the single UI_Character window under this object when it is first needed, and forwards
 * Show, Hide and button toggles to it. Init first looks for an existing child with the prefab's
 * name and takes its component as the instance. It creates the prefab through UICreator only when
 * no such child exists.
 */
using UnityEngine;

// 人物介绍界面的创建者
public class UI_Character_Creator : MonoBehaviour, UIBase
{
	public UICreator creator = new UICreator();
	private string prefabName = "UI_Character";

	private static System.Object _lock = new System.Object();

	public void Init()
	{
		lock (_lock) {
			gameObject.active = true;
			if (MonoInstance<UI_Character>.instance == null) {
				int childCount = transform.childCount;
				bool exist = false;
				for (int i = 0; i < childCount; i++) {
					if (transform.GetChild(i).name.Equals(prefabName)) {
						exist = true;
						MonoInstance<UI_Character>.instance = transform.GetChild(i).GetComponent<UI_Character>();
						break;
					}
				}
				if (!exist) {
					creator.createUI(transform, "UIPrefab/" + prefabName);
				}
			}
		}
	}

	public void Show(object param)
	{
		Init();
		MonoInstance<UI_Character>.instance.Show(param);
	}

	public void Hide(object param)
	{
		if (MonoInstance<UI_Character>.instance != null) {
			MonoInstance<UI_Character>.instance.Hide(param);
		}
		// When the creator is marked for destruction, the window is deactivated right away rather
		// than after its exit animation, and then the UI is destroyed.
		if (creator.willDestroy) {
			if (MonoInstance<UI_Character>.instance != null) {
				MonoInstance<UI_Character>.instance.AnimationOutFinished();
			}
			creator.destroyUI();
		}
		gameObject.active = true;
	}

	public void EnableButtons()
	{
		if (MonoInstance<UI_Character>.instance != null) {
			MonoInstance<UI_Character>.instance.EnableButtons();
		}
	}

	public void DisableButtons()
	{
		if (MonoInstance<UI_Character>.instance != null) {
			MonoInstance<UI_Character>.instance.DisableButtons();
		}
	}
}
