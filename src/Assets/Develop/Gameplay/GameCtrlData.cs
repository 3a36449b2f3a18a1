// 战斗逻辑的时间
public class GameCtrlData
{
	/// <summary>
	/// Static, so the value is shared by every caller and is kept across scene loads until it is
	/// reassigned.
	/// </summary>
	public static float updateTime = 0;
	public static float LogicTime = 0;
}
