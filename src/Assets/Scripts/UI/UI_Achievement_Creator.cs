/*
 * Stands in for the achievement window. Before showing, it finds or creates the UI_Achievement
 * child, then forwards Show, Hide and button toggles to the shared instance. When its UICreator is
 * marked willDestroy, Hide deactivates the window and destroys it at once rather than leaving that
 * to the animation.
 */
using UnityEngine;

// 成就界面的创建者
public class UI_Achievement_Creator : MonoBehaviour, UIBase
{
	public UICreator creator = new UICreator();
	private string prefabName = "UI_Achievement";

	/// <summary>
	/// One static lock, shared by every creator of this class, guards the find-or-create step.
	/// </summary>
	private static System.Object _lock = new System.Object();

	public void Init()
	{
		lock (_lock) {
			gameObject.active = true;
			// A child already named UI_Achievement is reused as the instance; only when none
			// exists is the prefab created, and its Awake sets the instance.
			if (MonoInstance<UI_Achievement>.instance == null) {
				int childCount = transform.childCount;
				bool exist = false;
				for (int i = 0; i < childCount; i++) {
					if (transform.GetChild(i).name.Equals(prefabName)) {
						exist = true;
						MonoInstance<UI_Achievement>.instance = transform.GetChild(i).GetComponent<UI_Achievement>();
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
		MonoInstance<UI_Achievement>.instance.Show(param);
	}

	public void Hide(object param)
	{
		if (MonoInstance<UI_Achievement>.instance != null) {
			MonoInstance<UI_Achievement>.instance.Hide(param);
		}
		if (creator.willDestroy) {
			if (MonoInstance<UI_Achievement>.instance != null) {
				MonoInstance<UI_Achievement>.instance.AnimationOutFinished();
			}
			// destroyUI removes only an object this creator made, so a reused child found by name
			// stays; once Unity has destroyed the window, the instance compares equal to null and
			// the next Init creates it again.
			creator.destroyUI();
		}
		// Hide leaves this creator's object active even after the window itself is gone.
		gameObject.active = true;
	}

	public void EnableButtons()
	{
		if (MonoInstance<UI_Achievement>.instance != null) {
			MonoInstance<UI_Achievement>.instance.EnableButtons();
		}
	}

	public void DisableButtons()
	{
		if (MonoInstance<UI_Achievement>.instance != null) {
			MonoInstance<UI_Achievement>.instance.DisableButtons();
		}
	}
}
