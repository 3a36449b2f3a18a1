/// <summary>
/// Rifle kinds; AntiTank50 is the only value.
/// </summary>
public enum RifleType
{
	AntiTank50,
}
