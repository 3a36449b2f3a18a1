// Stands in for the NGUI library: NGUIMath, the math helpers of the scroll views and springs.
using UnityEngine;

static public class NGUIMath
{
	static public Vector2 GetPivotOffset(UIWidget.Pivot pv)
	{
		int i = (int)pv;
		return new Vector2((i % 3) * 0.5f, 1f - (i / 3) * 0.5f);
	}

	static public float SpringLerp(float strength, float deltaTime)
	{
		if (deltaTime > 1f) deltaTime = 1f;
		int ms = Mathf.RoundToInt(deltaTime * 1000f);
		return 1f - Mathf.Pow(1f - Mathf.Min(0.001f * strength, 1f), ms);
	}

	static public Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime)
	{
		return from + (to - from) * SpringLerp(strength, deltaTime);
	}

	// Position of t in relativeTo's space (UI has no rotation, so position and scale only).
	static public Vector3 RelativePosition(Transform relativeTo, Transform t)
	{
		Vector3 p = Vector3.zero;
		for (; t != null && t != relativeTo; t = t.parent)
		{
			Vector3 s = t.localScale;
			p = new Vector3(p.x * s.x, p.y * s.y, p.z * s.z) + t.localPosition;
		}
		return p;
	}

	// Corners of the active widgets under content, in relativeTo's space; false when there are none.
	static public bool CalculateRelativeWidgetBounds(Transform relativeTo, Transform content, out Vector3 min, out Vector3 max)
	{
		min = new Vector3(float.MaxValue, float.MaxValue, 0f);
		max = new Vector3(float.MinValue, float.MinValue, 0f);
		bool found = false;
		foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>())
		{
			Vector3 p = RelativePosition(relativeTo, w.transform);
			Vector2 po = GetPivotOffset(w.pivot);
			float x0 = p.x - po.x * w.width, y0 = p.y - po.y * w.height;
			min = new Vector3(Mathf.Min(min.x, x0), Mathf.Min(min.y, y0), 0f);
			max = new Vector3(Mathf.Max(max.x, x0 + w.width), Mathf.Max(max.y, y0 + w.height), 0f);
			found = true;
		}
		return found;
	}
}
