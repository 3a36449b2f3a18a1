// Stands in for the NGUI library: NGUITools, the helpers that add children and widgets and find components up the hierarchy.
using UnityEngine;

static public class NGUITools
{
	static public GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject();
		Attach(parent, go);
		return go;
	}

	static public GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		Attach(parent, go);
		return go;
	}

	static void Attach(GameObject parent, GameObject go)
	{
		if (parent == null) return;
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}

	static public T AddChild<T>(GameObject parent) where T : Component
	{
		GameObject go = AddChild(parent);
		string s = typeof(T).Name;
		go.name = s.StartsWith("UI") ? s.Substring(2) : s;
		return go.AddComponent<T>();
	}

	static public int CalculateNextDepth(GameObject go)
	{
		int depth = -1;
		foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>()) depth = Mathf.Max(depth, w.depth);
		return depth + 1;
	}

	static public T AddWidget<T>(GameObject go) where T : UIWidget
	{
		int depth = CalculateNextDepth(go);
		T widget = AddChild<T>(go);
		widget.width = 100;
		widget.height = 100;
		widget.depth = depth;
		return widget;
	}

	static public T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		T comp = go.GetComponent<T>();
		for (Transform t = go.transform.parent; t != null && comp == null; t = t.parent) comp = t.gameObject.GetComponent<T>();
		return comp;
	}

	static public void SetActive(GameObject go, bool state) { go.SetActive(state); }

	static public void SetActiveSelf(GameObject go, bool state) { go.SetActive(state); }

	static public GameObject GetRoot(GameObject go)
	{
		Transform t = go.transform;
		while (t.parent != null) t = t.parent;
		return t.gameObject;
	}

	static public void Destroy(Object obj)
	{
		if (obj == null) return;
		GameObject go = obj as GameObject;
		if (go != null) go.transform.parent = null;
		Object.Destroy(obj);
	}

	/// <summary>
	/// Plays nothing and returns null in this stub; NGUI's PlaySound plays the clip at the given
	/// volume and pitch and returns the AudioSource it used.
	/// </summary>
	static public AudioSource PlaySound(AudioClip clip, float volume = 1f, float pitch = 1f) { return null; }
}
