/*
 * Instantiates a UI prefab from Resources under a parent, resets its local position and scale, and
 * keeps the object so destroyUI can remove it later.
 */
using UnityEngine;

// 界面预制体的创建与销毁
public class UICreator
{
	public bool willDestroy = false;
	private GameObject uiObject;

	public GameObject createUI(Transform parent, string path)
	{
		uiObject = (GameObject)Object.Instantiate(Resources.Load(path));
		// The object is named after the last path segment, so UIPrefab/UI_Achievement becomes
		// UI_Achievement, the name a creator's child search looks for.
		uiObject.name = path.Substring(path.LastIndexOf('/') + 1);
		uiObject.transform.parent = parent;
		uiObject.transform.localPosition = Vector3.zero;
		uiObject.transform.localScale = Vector3.one;
		uiObject.SetActiveRecursively(true);		// 唤醒界面（设置单例），再隐藏到显示时
		uiObject.SetActiveRecursively(false);
		return uiObject;
	}

	public void destroyUI()
	{
		if (uiObject != null) {
			Object.Destroy(uiObject);
		}
		// The reference is cleared either way, so a second destroyUI does nothing.
		uiObject = null;
	}
}
