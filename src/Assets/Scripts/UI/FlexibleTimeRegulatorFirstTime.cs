// 第一次询问时立即到时，之后按周期计时
public class FlexibleTimeRegulatorFirstTime : FlexibleTimeRegulator
{
	/// <summary>
	/// The first IsTimeEnd call returns true at once and starts a period, even on a timer never
	/// enabled.
	/// </summary>
	private bool firstTime = true;

	public override bool IsTimeEnd()
	{
		if (firstTime) {
			firstTime = false;
			ReEnableRegulator();
			return true;
		}
		return base.IsTimeEnd();
	}
}
