/*
 * Finds or builds the settings UI under this object and hands show, hide and button calls to
 * MonoInstance<UI_Setting>.instance. Init runs under a lock shared by every creator of this class;
 * it adopts a child named UI_Setting if one exists, otherwise creator loads UIPrefab/UI_Setting.
 * Show calls Init first; Hide destroys the UI through creator only when creator.willDestroy is
 * set, after AnimationOutFinished.
 */
using UnityEngine;

// 设置界面的创建者
public class UI_Setting_Creator : MonoBehaviour, UIBase
{
	public UICreator creator = new UICreator();
	private string prefabName = "UI_Setting";

	private static System.Object _lock = new System.Object();

	public void Init()
	{
		lock (_lock) {
			gameObject.active = true;
			if (MonoInstance<UI_Setting>.instance == null) {
				int childCount = transform.childCount;
				bool exist = false;
				for (int i = 0; i < childCount; i++) {
					if (transform.GetChild(i).name.Equals(prefabName)) {
						exist = true;
						MonoInstance<UI_Setting>.instance = transform.GetChild(i).GetComponent<UI_Setting>();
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
		MonoInstance<UI_Setting>.instance.Show(param);
	}

	public void Hide(object param)
	{
		if (MonoInstance<UI_Setting>.instance != null) {
			MonoInstance<UI_Setting>.instance.Hide(param);
		}
		if (creator.willDestroy) {
			if (MonoInstance<UI_Setting>.instance != null) {
				MonoInstance<UI_Setting>.instance.AnimationOutFinished();
			}
			creator.destroyUI();
		}
		// The creator object is left active after every hide, so a later Show can still run Init
		// on it.
		gameObject.active = true;
	}

	public void EnableButtons()
	{
		if (MonoInstance<UI_Setting>.instance != null) {
			MonoInstance<UI_Setting>.instance.EnableButtons();
		}
	}

	public void DisableButtons()
	{
		if (MonoInstance<UI_Setting>.instance != null) {
			MonoInstance<UI_Setting>.instance.DisableButtons();
		}
	}
}
