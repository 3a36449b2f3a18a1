/// <summary>
/// Per-offer state saved as JSON: bought flag and start time in native seconds.
/// </summary>
public class LimitedOfferRealtimeData
{
    public bool Buyed;
    public long StartTime;
}
