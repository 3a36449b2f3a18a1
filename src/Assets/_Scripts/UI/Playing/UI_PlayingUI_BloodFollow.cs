/*
 * Draws one floating health bar that sits half a unit above its target and turns to face the
 * camera each frame. SetCurrentBlood updates the number and fill and, when health is not full,
 * shows the bar and restarts a five-second timer after which Update hides it again.
 */
using UnityEngine;

public class UI_PlayingUI_BloodFollow : MonoBehaviour 
{
	[HideInInspector]
	public Transform target;
	Transform MainCamera;
	
	public GameObject objectBlood;
	public UILabel bloodLabel;
	public UISprite bloodSprite;

	int currentBlood = 100;
	
	FlexibleTimeRegulator m_tTimeRegulator = new FlexibleTimeRegulator();
	
	public void Show()
	{
		this.gameObject.SetActiveRecursively(true);
	}
	
	public void Hide()
	{
		this.gameObject.SetActiveRecursively(false);
	}
	
	public void SetTarget(Transform _target, Transform camera)
	{
		target = _target;
		MainCamera = camera;
		
		if (target != null)
			UpdateTargetPos();
	}
	
	public void SetCurrentBlood(int blood, int maxBlood)
	{
		// At full health the timer is not restarted and the bar is not shown, though the label and
		// fill are still updated.
		if (blood != maxBlood)
		{
			m_tTimeRegulator.ResetPeriodTime(5f);
			this.gameObject.SetActiveRecursively(true);
		}
	
		currentBlood = blood;
		bloodLabel.text = currentBlood.ToString();
		// Fill is the health fraction, e.g. 30 of 120 gives 0.25.
		bloodSprite.fillAmount = (float)blood / (float)maxBlood;
	}
	
	void UpdateTargetPos()
	{
		objectBlood.transform.position = new Vector3(target.position.x, target.position.y + 0.5f, target.position.z);
		// Rotation looks along the line from the camera to this component's own transform, so the
		// bar faces away from the camera along its view direction.
		Vector3 q = transform.position - MainCamera.position;
		Quaternion rotation = Quaternion.LookRotation(q);
		objectBlood.transform.rotation = rotation;
	}
	
	
	void Update()
	{
		// Once the timer reports its period has ended the bar is hidden; positioning below still
		// runs whenever a target is set.
		if (m_tTimeRegulator.IsTimeEnd())
		{
			this.gameObject.SetActiveRecursively(false);
		}
	
		if (target != null)
			UpdateTargetPos();
	}
}
