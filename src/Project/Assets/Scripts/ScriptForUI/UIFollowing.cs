/*
 * Each LateUpdate, after targets have moved in Update, the main camera turns the target's world
 * position into screen coordinates and the UI camera turns those back into the world position that
 * places this widget. Nothing moves until SetTarget has given a target and both cameras, or once
 * the target is destroyed.
 */
using UnityEngine;

/// <summary>
/// A UI widget that stays over a target in the 3D scene (the talk/enter button over an NPC or a door).
/// </summary>
public class UIFollowing : MonoBehaviour
{
    public ColliderParam colliderParam;

    public UISprite spriteButton;

    private Transform target;

    private Camera uiCamera;

    private Camera mainCamera;

    public void SetTarget(Transform _target, Camera _uiCamera, Camera _mainCamera)
    {
        target = _target;
        uiCamera = _uiCamera;
        mainCamera = _mainCamera;
        UpdatePosition();
    }

    public void SetTarget(ColliderParam param, Camera _uiCamera, Camera _mainCamera)
    {
        colliderParam = param;
        Component component = (object)param as Component;
        SetTarget(component != null ? component.transform : null, _uiCamera, _mainCamera);
    }

    public void SetUIFollowActive(bool enable)
    {
        gameObject.SetActiveRecursively(enable);
        if (enable)
        {
            UpdatePosition();
        }
    }

    void LateUpdate()
    {
        UpdatePosition();
    }

    void UpdatePosition()
    {
        if (target == null || uiCamera == null || mainCamera == null)
        {
            return;
        }
        Vector3 screenPos = mainCamera.WorldToScreenPoint(target.position);
        // Only the screen x and y are kept; the target's distance from the main camera is dropped.
        screenPos.z = 0f;
        transform.position = uiCamera.ScreenToWorldPoint(screenPos);
    }
}
