/*
 * Places one mini map icon over either a followed transform or a fixed world position. Show stores
 * the target and snaps the icon to it. Each Update recomputes the target point through MiniMapCtrl
 * and eases the icon toward it.
 */
using UnityEngine;

/// <summary>
/// The transform constructor sets a target to follow; the position constructor sets a fixed point
/// with an ID and no target.
/// </summary>
public class MiniMapHintsParam
{
	public Transform target;
	public int ID = 0;
	
	public MiniMapHintsType hintsType = MiniMapHintsType.ArrivePos;
	public Vector3 position = Vector3.zero;
	public MiniMapHintsParam(MiniMapHintsType _hintsType , Transform _target)
	{
		hintsType = _hintsType;
		target = _target;
	}
	public MiniMapHintsParam(MiniMapHintsType _hintsType , Vector3 _position , int _id)
	{
		hintsType = _hintsType;
		target = null;
		position = _position;
		ID = _id;
	}
}


public class UI_MiniMap_Icon : MonoBehaviour
{
	private UI_MiniMap_IconCtrl uiIconCtrl;
	
	public MiniMapHintsType hintsType;
	
	[HideInInspector]
	public Transform followTarget = null;
	[HideInInspector]
	public Vector3 targetPosition = Vector3.zero;
	[HideInInspector]
	public int ID = 0;
	
	FlexibleTimeRegulator m_TimeRegulator = new FlexibleTimeRegulator();
	
	Vector3 targetPos = Vector3.zero;
	float MoveSpeed = 20f;
	
	void Update()
	{
   		if (followTarget != null)
		{
			UpdatePos(followTarget.position, false);
		}
		else
		{
			UpdatePos(targetPosition, false);
		}

		// Each frame the icon covers MoveSpeed times deltaTime of the remaining way, e.g. about a
		// third at 60 frames per second; Slerp clamps that fraction at 1.
		transform.localPosition = Vector3.Slerp(transform.localPosition , targetPos , MoveSpeed * Time.deltaTime);
	}
	
	void UpdatePos( Vector3 pos, bool SetForse)
	{
		// The circle-relative point lies on the ground plane, so its z becomes the UI y and z is
		// cleared. It is then scaled by the x offset of localRadius, which serves as the circle
		// radius in UI units.
		targetPos = MiniMapCtrl.Instance.GetMiniMapCircleRelativePos(pos);
		targetPos.y = targetPos.z;
		targetPos.z = 0;
		targetPos = targetPos * uiIconCtrl.localRadius.localPosition.x;
		
		if( SetForse )
		{
			transform.localPosition = targetPos;
		}
	}

	public void Show(UI_MiniMap_IconCtrl _uiIconCtrl , MiniMapHintsParam param)
	{
		uiIconCtrl = _uiIconCtrl;
		
		// The icon is activated only if its control object is active.
		if( _uiIconCtrl.gameObject.active )
		{
			SetActive(true);
		}
		
		m_TimeRegulator.ResetPeriodTime( 0.05f );
		followTarget = param.target;
		targetPosition = param.position;
		ID = param.ID;
		
		// Snapping to the start point keeps the icon from gliding over from where it was last
		// shown.
		if (followTarget != null)
		{
			UpdatePos(followTarget.position , true);
		}
		else
		{
			UpdatePos(targetPosition , true);
		}
	}
	
	public void Hide()
	{
		SetActive(false);
	}
	
	public void SetActive( bool active )
	{
		gameObject.SetActiveRecursively(active);
	}
}
