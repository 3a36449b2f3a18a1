// the realtime record of a horse met in the wild (not one of the player's)
public class HorseRealTimeData : HorseRealtimeData
{
	public int ID;

	public HorseRealTimeData(int _ID)
	{
		ID = _ID;
	}
}
