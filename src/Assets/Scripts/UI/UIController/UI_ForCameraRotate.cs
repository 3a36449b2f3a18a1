using UnityEngine;
/// <summary>
/// This background is used to control camera rotation, for there are transparent parts of UIPanels, 
/// which two hierarchies of UIPanel can't control, touch event can't be caught (refer:UCPlayCtrl.OnTouchDown)
/// so between two UIPanel, put this background, to receive touchevent .
/// </summary>
public class UI_ForCameraRotate : MonoBehaviour
{
    public DragWidget fullscreen;

    private CameraDragArea currentArea;


    public void Show()
    {
        this.gameObject.SetActiveRecursively(true);
    }

    /// <summary>
    /// Show opens one area, so Event out of this Rect will not be received;
    /// </summary>
    /// <param name="area"></param>
    public void Show(CameraDragArea area)
    {
        this.gameObject.SetActiveRecursively(false);
        this.gameObject.active = true;
        switch (area)
        {
            case CameraDragArea.Fullscreen:
                fullscreen.gameObject.SetActiveRecursively(true);
                // The drag handler is cleared on each Show, so a handler from an earlier use does
                // not fire. Callers set a new one afterwards.
                this.fullscreen.DragDelegate = null;
                break;
        }
        this.currentArea = area;
    }

    public void SetDragDelegegate(DragWidget.OnDragDelegate para)
    {
        // This uses the area from the last Show(area). Show() without an area leaves that value
        // unchanged.
        SetDragDelegegate(currentArea, para);
    }

    public void SetDragDelegegate(CameraDragArea area, DragWidget.OnDragDelegate para)
    {
        switch (area)
        {
            case CameraDragArea.Fullscreen:
                this.fullscreen.DragDelegate = para;
                break;
        }
    }

    public void SetPressDelegegate(DragWidget.OnPressDelegate para)
    {
        SetPressDelegegate(currentArea, para);
    }

    public void SetPressDelegegate(CameraDragArea area, DragWidget.OnPressDelegate para)
    {
        switch (area)
        {
            case CameraDragArea.Fullscreen:
                this.fullscreen.PressDelegate = para;
                break;
        }
    }
    public void Hide()
    {
        this.gameObject.SetActiveRecursively(false);
    }
}
