// Stands in for the NGUI library: UICenterOnChild, which springs its scroll view so that a child (the nearest, or a given one) sits in the panel's centre.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	public float springStrength = 8f;
	public SpringPanel.OnFinished onFinished;

	UIScrollView mScrollView;
	GameObject mCenteredObject;

	public GameObject centeredObject { get { return mCenteredObject; } }

	UIScrollView scrollView
	{
		get
		{
			if (mScrollView == null)
			{
				mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
				if (mScrollView != null) mScrollView.centerOnChild = this;
			}
			return mScrollView;
		}
	}

	void Start() { Recenter(); }

	public void Recenter()
	{
		if (scrollView == null) return;
		Transform pt = mScrollView.panel.cachedTransform;
		Vector4 cr = mScrollView.panel.finalClipRegion;
		Vector3 center = new Vector3(cr.x, cr.y, 0f);
		Transform closest = null;
		float min = float.MaxValue;
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeInHierarchy) continue;
			Vector3 d = NGUIMath.RelativePosition(pt, t) - center;
			d.z = 0f;
			if (d.sqrMagnitude < min) { min = d.sqrMagnitude; closest = t; }
		}
		// Picks only the nearest active child; NGUI's Recenter also weighs drag momentum and
		// nextPageThreshold.
		CenterOn(closest, center);
	}

	public void CenterOn(Transform target)
	{
		if (scrollView == null) return;
		Vector4 cr = mScrollView.panel.finalClipRegion;
		CenterOn(target, new Vector3(cr.x, cr.y, 0f));
	}

	/// <summary>
	/// Unlike NGUI, no onCenter callback is raised and the scroll view's momentum is not reset.
	/// </summary>
	void CenterOn(Transform target, Vector3 center)
	{
		if (target == null) { mCenteredObject = null; return; }
		mCenteredObject = target.gameObject;
		Transform pt = mScrollView.panel.cachedTransform;
		Vector3 offset = NGUIMath.RelativePosition(pt, target) - center;
		if (!mScrollView.canMoveHorizontally) offset.x = 0f;
		if (!mScrollView.canMoveVertically) offset.y = 0f;
		offset.z = 0f;
		SpringPanel.Begin(mScrollView.panel.cachedGameObject, pt.localPosition - offset, springStrength).onFinished = onFinished;
	}
}
