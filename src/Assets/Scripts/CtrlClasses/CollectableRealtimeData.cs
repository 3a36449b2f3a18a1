/// <summary>
/// Saved state of a collectable; ColliderCollectable sets destroy when the player picks it up.
/// </summary>
public class CollectableRealtimeData
{
	public bool destroy;
}
