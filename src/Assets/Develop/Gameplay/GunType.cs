// gun_type of Configs/guns
public enum GunType
{
	RightGun,
	DoubleGun,
	LongGunRilfe,
	LongGunShotgun,
	Knife,
	Gun_One,
	Gun_Dual,
	Gun_Auto,
	Gun_Shotgun,
}
