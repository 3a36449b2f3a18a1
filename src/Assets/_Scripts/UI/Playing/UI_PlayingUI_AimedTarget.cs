/*
 * Pins an on-screen aim marker over a world target each frame by projecting the target through the
 * main game camera to screen space and back into the UI camera's world space; Show restarts both
 * slide tweens and Hide clears the target so Update stops following.
 */
using UnityEngine;

public class UI_PlayingUI_AimedTarget : MonoBehaviour 
{
	private Transform target = null;
	
	public TweenPosition tweenPositionLeft;
	public TweenPosition tweenPositionRight;
	
	public void Show()
	{
		this.gameObject.SetActiveRecursively(true);
		tweenPositionLeft.PlayForward();
		tweenPositionLeft.ResetToBeginning();
		tweenPositionRight.PlayForward();
		tweenPositionRight.ResetToBeginning();
	}
	
	public void Hide()
	{
		target = null;
		this.gameObject.SetActiveRecursively(false);
	}
	
	public void SetTarget(Transform _target)
	{
		target = _target;
		if (target != null)
			UpdateTargetPos();
	}
	
	void UpdateTargetPos()
	{
		Vector3 pos = GameCtrl.GetInstance().cameraCtrl.MainCamera.WorldToScreenPoint(target.position);
		// Zeroing depth makes ScreenToWorldPoint place the marker at the UI camera's own depth
		// rather than at the target's distance from the game camera.
		pos.z = 0;
		this.transform.position = UI_Manage.GetInstance().uiCamera.ScreenToWorldPoint(pos);
	}
	
	
	void Update()
	{
		if (target != null)
			UpdateTargetPos();
	}
}
