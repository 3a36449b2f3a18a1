// as MyGameConst.Bullet and the bullet IDs 0..2
public enum BulletType
{
	Pistol,
	Shotgun,
	Rilfe,
}
