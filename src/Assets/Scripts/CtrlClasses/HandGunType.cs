/// <summary>
/// Handgun kinds; None is the only value.
/// </summary>
public enum HandGunType
{
	None,
}
