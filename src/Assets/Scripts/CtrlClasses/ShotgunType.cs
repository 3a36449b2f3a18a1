/// <summary>
/// Shotgun kinds; Jinchai_10 is the only value.
/// </summary>
public enum ShotgunType
{
	Jinchai_10,
}
