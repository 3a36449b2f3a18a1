/*
 * Same period timer, but measured in real time since startup rather than game time.
 */
using UnityEngine;

// 按真实时间计时（暂停时也走）
public class FlexibleRealTimeRegulator : FlexibleTimeRegulator
{
	protected override float Now()
	{
		return Time.realtimeSinceStartup;
	}
}
