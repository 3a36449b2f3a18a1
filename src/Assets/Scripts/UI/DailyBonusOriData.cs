// 七日签到每天的奖励（Configs/daily_bonus）
public class DailyBonusOriData
{
	public int day;
	public BoxDropType dropType;
	/// <summary>
	/// dropType together with ID picks the reward item; num is its count.
	/// </summary>
	public int ID;
	public int num;
}
