/*
 * Period timer whose clock subclasses replace by overriding Now. A period starts at
 * ResetPeriodTime, or at ReEnableRegulator with the old length, and it ends once that much time
 * has passed.
 */
using UnityEngine;

// 计时器：ResetPeriodTime 开始一个周期，周期到后 IsTimeEnd 为真（按游戏时间，受 timeScale 影响）
public class FlexibleTimeRegulator
{
	protected float periodTime = 0f;
	protected float startTime = 0f;
	protected bool isEnabled = false;

	protected virtual float Now()
	{
		return Time.time;
	}

	public void ResetPeriodTime(float period)
	{
		periodTime = period;
		ReEnableRegulator();
	}

	// 以同样的周期重新开始计时
	public void ReEnableRegulator()
	{
		startTime = Now();
		isEnabled = true;
	}

	public void DisableRegulator()
	{
		isEnabled = false;
	}

	public virtual bool IsTimeEnd()
	{
		// A disabled timer never ends, and a period of 0 ends at the first check.
		return isEnabled && Now() - startTime >= periodTime;
	}

	public float GetLeftTime()
	{
		// Ignores isEnabled and clamps at 0: a period of 5 started 7 s ago gives 0.
		return Mathf.Max(0f, periodTime - (Now() - startTime));
	}
}
