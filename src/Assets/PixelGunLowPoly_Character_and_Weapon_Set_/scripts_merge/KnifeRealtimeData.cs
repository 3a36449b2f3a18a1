/// <summary>
/// Runtime knife state: only an own flag, false by default.
/// </summary>
public class KnifeRealtimeData
{
	public bool own;
}
