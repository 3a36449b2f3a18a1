/// <summary>
/// Runtime horse state: only an own flag, false by default.
/// </summary>
public class HorseRealtimeData
{
	public bool own;
}
