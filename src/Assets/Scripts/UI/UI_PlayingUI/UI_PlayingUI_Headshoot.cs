/*
 * Shows a short headshot flash. Show activates the object, restarts its alpha and scale tweens and
 * resets the regulator to a 1.0 period, and Update hides the object once the regulator reports its
 * time has ended. Update runs only while the object is active, so the check stops after hiding.
 */
using UnityEngine;

public class UI_PlayingUI_Headshoot : MonoBehaviour
{
	public TweenAlpha tweenAlpha;
	public TweenScale tweenScale;
	
	private FlexibleRealTimeRegulator m_TimeRegulator = new FlexibleRealTimeRegulator();
	
	public void Show()
	{
		// 激活
		gameObject.SetActiveRecursively(true);
		
		// 重置时钟调节器
		m_TimeRegulator.ResetPeriodTime(1.0f);
		
		// 贴图播放动画
		tweenAlpha.PlayForward();
		tweenAlpha.ResetToBeginning();
		
		tweenScale.PlayForward();
		tweenScale.ResetToBeginning();
	}
	
	public void Hide()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	void Update()
	{
		if (m_TimeRegulator.IsTimeEnd())
			Hide();
	}
}
