/// <summary>
/// Player kinds; OtherPlayer is the only value.
/// </summary>
public enum PlayerType
{
	OtherPlayer,
}
