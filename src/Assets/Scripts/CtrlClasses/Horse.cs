// 人物骑的马的数据
public class Horse
{
	public HorseRealTimeData realTimeData;

	/// <summary>
	/// Keeps the caller's record by reference, not as a copy.
	/// </summary>
	public Horse(HorseRealTimeData data)
	{
		realTimeData = data;
	}
}
