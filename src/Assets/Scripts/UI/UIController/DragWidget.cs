using UnityEngine;

/// <summary>
/// Receives NGUI's OnPress/OnDrag on its area and hands them to the delegates.
/// </summary>
public class DragWidget : MonoBehaviour
{
    public delegate void OnDragDelegate(Vector2 delta);

    public delegate void OnPressDelegate(bool press);

    public OnDragDelegate DragDelegate;

    public OnPressDelegate PressDelegate;

    void OnDrag(Vector2 delta)
    {
        if (DragDelegate != null)
        {
            DragDelegate(delta);
        }
    }

    void OnPress(bool press)
    {
        if (PressDelegate != null)
        {
            PressDelegate(press);
        }
    }
}
