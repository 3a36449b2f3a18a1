/// <summary>
/// Saved state of one clothing item: only whether it is owned.
/// </summary>
public class ClothesRealtimeData
{
	public bool own;
}
