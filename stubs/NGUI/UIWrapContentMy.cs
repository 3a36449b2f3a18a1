// Stands in for the NGUI library (the game's modified UIWrapContent): keeps a few children in an endless row, moving those that scroll out of view to the other end.
using System.Collections.Generic;
using UnityEngine;

public class UIWrapContentMy : MonoBehaviour
{
	public int itemSize = 100;
	// (item, wrapIndex, realIndex): wrapIndex is the child's place in the row, realIndex its cell along the scroll.
	public System.Action<GameObject, int, int> onInitializeItem;

	UIScrollView mScroll;
	List<Transform> mChildren = new List<Transform>();

	bool horizontal { get { return mScroll == null || mScroll.movement != UIScrollView.Movement.Vertical; } }

	void Start()
	{
		SortBasedOnScrollMovement();
		WrapContent();
	}

	void Update() { if (mScroll != null) WrapContent(); }

	// Children in name order, laid out at itemSize spacing along the scroll movement.
	public void SortBasedOnScrollMovement()
	{
		mScroll = NGUITools.FindInParents<UIScrollView>(gameObject);
		mChildren.Clear();
		for (int i = 0; i < transform.childCount; ++i) mChildren.Add(transform.GetChild(i));
		mChildren.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		for (int i = 0; i < mChildren.Count; ++i)
		{
			Transform t = mChildren[i];
			t.localPosition = horizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
			UpdateItem(t, i);
		}
	}

	public void WrapContent()
	{
		if (mScroll == null) return;
		float extents = itemSize * mChildren.Count * 0.5f;
		Vector4 cr = mScroll.panel.finalClipRegion;
		Vector3 center = new Vector3(cr.x, cr.y, 0f) - NGUIMath.RelativePosition(mScroll.transform, transform);
		for (int i = 0; i < mChildren.Count; ++i)
		{
			Transform t = mChildren[i];
			Vector3 pos = t.localPosition;
			float distance = horizontal ? pos.x - center.x : pos.y - center.y;
			float shift = distance < -extents ? extents * 2f : distance > extents ? -extents * 2f : 0f;
			if (shift == 0f) continue;
			if (horizontal) pos.x += shift; else pos.y += shift;
			t.localPosition = pos;
			UpdateItem(t, i);
		}
	}

	void UpdateItem(Transform item, int index)
	{
		if (onInitializeItem == null) return;
		int realIndex = horizontal ? Mathf.RoundToInt(item.localPosition.x / itemSize) : Mathf.RoundToInt(item.localPosition.y / itemSize);
		onInitializeItem(item.gameObject, index, realIndex);
	}
}
