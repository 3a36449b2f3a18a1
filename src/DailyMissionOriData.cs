/// <summary>
/// One mission definition; counter names a DailyMissionRealtimeData field.
/// </summary>
public class DailyMissionOriData
{
	public int ID;
	public string description;
	public string counter;
	public int num;
	public int reward_gem;
	public int reward_gold;
}
