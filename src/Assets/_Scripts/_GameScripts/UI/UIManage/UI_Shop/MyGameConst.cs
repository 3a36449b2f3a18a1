/// <summary>
/// Holds the nested Bullet enum naming the three ammo kinds.
/// </summary>
public class MyGameConst
{
	public enum Bullet
	{
		Pistol,
		Shotgun,
		Rifle,
	}
}
