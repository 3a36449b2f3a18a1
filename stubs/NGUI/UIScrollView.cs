// Stands in for the NGUI library: UIScrollView, dragged by the OnPress/OnDrag messages sent to its object; moves its transform and its panel's clipOffset.
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
	public enum DragEffect { None, Momentum, MomentumAndSpring }
	public delegate void OnDragNotification();

	public Movement movement = Movement.Horizontal;
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	public bool restrictWithinPanel = true;
	// The game's own: whether a finished drag pulls the content back inside the panel (off for short lists, which spring back themselves).
	public bool ShouldRestrictWithinBounds = true;
	public OnDragNotification onDragFinished;

	UIPanel mPanel;

	public UICenterOnChild centerOnChild { get; set; }
	public UIPanel panel { get { if (mPanel == null) mPanel = GetComponent<UIPanel>(); return mPanel; } }
	public bool canMoveHorizontally { get { return movement == Movement.Horizontal || movement == Movement.Unrestricted; } }
	public bool canMoveVertically { get { return movement == Movement.Vertical || movement == Movement.Unrestricted; } }
	public bool shouldMoveHorizontally { get { Vector3 min, max; return NGUIMath.CalculateRelativeWidgetBounds(transform, transform, out min, out max) && max.x - min.x > panel.finalClipRegion.z; } }
	public bool shouldMoveVertically { get { Vector3 min, max; return NGUIMath.CalculateRelativeWidgetBounds(transform, transform, out min, out max) && max.y - min.y > panel.finalClipRegion.w; } }

	/// <summary>
	/// No scroll bar is updated here or by SetDragAmount; NGUI's UIScrollView refreshes its scroll
	/// bars after these moves.
	/// </summary>
	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		Vector2 co = panel.clipOffset;
		co.x -= relative.x;
		co.y -= relative.y;
		panel.clipOffset = co;
	}

	// Puts the content's top left corner at the panel's top left corner.
	public void ResetPosition() { SetDragAmount(0f, 0f, false); }

	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		Vector3 min, max;
		if (!NGUIMath.CalculateRelativeWidgetBounds(transform, transform, out min, out max) || min.x == max.x || min.y == max.y) return;
		Vector4 clip = panel.finalClipRegion;
		float hx = clip.z * 0.5f, hy = clip.w * 0.5f;
		float ox = Mathf.Lerp(min.x + hx, max.x - hx, x);
		float oy = Mathf.Lerp(max.y - hy, min.y + hy, y);
		if (!updateScrollbars)
		{
			Vector3 pos = transform.localPosition;
			if (canMoveHorizontally) pos.x += clip.x - ox;
			if (canMoveVertically) pos.y += clip.y - oy;
			transform.localPosition = pos;
		}
		if (canMoveHorizontally) clip.x = ox;
		if (canMoveVertically) clip.y = oy;
		panel.clipOffset = new Vector2(clip.x - panel.baseClipRegion.x, clip.y - panel.baseClipRegion.y);
	}

	public bool RestrictWithinBounds(bool instant)
	{
		Vector3 min, max;
		if (!NGUIMath.CalculateRelativeWidgetBounds(transform, transform, out min, out max)) return false;
		Vector4 cr = panel.finalClipRegion;
		Vector2 minA = new Vector2(cr.x - cr.z * 0.5f, cr.y - cr.w * 0.5f);
		Vector2 maxA = new Vector2(cr.x + cr.z * 0.5f, cr.y + cr.w * 0.5f);
		float dx = (max.x - min.x) - (maxA.x - minA.x), dy = (max.y - min.y) - (maxA.y - minA.y);
		if (dx > 0f) { minA.x -= dx; maxA.x += dx; }
		if (dy > 0f) { minA.y -= dy; maxA.y += dy; }
		Vector3 off = Vector3.zero;
		if (canMoveHorizontally) off.x = min.x < minA.x ? minA.x - min.x : max.x > maxA.x ? maxA.x - max.x : 0f;
		if (canMoveVertically) off.y = min.y < minA.y ? minA.y - min.y : max.y > maxA.y ? maxA.y - max.y : 0f;
		if (off.sqrMagnitude <= 0.1f) return false;
		if (!instant && dragEffect == DragEffect.MomentumAndSpring)
			SpringPanel.Begin(panel.gameObject, transform.localPosition + off, 13f).strength = 8f;
		else MoveRelative(off);
		return true;
	}

	void OnPress(bool pressed)
	{
		if (!enabled) return;
		if (pressed)
		{
			SpringPanel sp = GetComponent<SpringPanel>();
			if (sp != null) sp.enabled = false;
			return;
		}
		if (centerOnChild != null && centerOnChild.enabled) centerOnChild.Recenter();
		else if (restrictWithinPanel && ShouldRestrictWithinBounds) RestrictWithinBounds(dragEffect == DragEffect.None);
		if (onDragFinished != null) onDragFinished();
	}

	void OnDrag(Vector2 delta)
	{
		if (!enabled) return;
		// The drag delta is added to the local position as it is, with no momentum; NGUI's
		// UIScrollView projects the touch onto the panel's plane and keeps momentum for after
		// release.
		MoveRelative(new Vector3(canMoveHorizontally ? delta.x : 0f, canMoveVertically ? delta.y : 0f, 0f));
	}
}
