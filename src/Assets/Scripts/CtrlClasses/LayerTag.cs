/// <summary>
/// Static holder of the "Player" tag name string.
/// </summary>
public class LayerTag
{
	public static string Player = "Player";
}
