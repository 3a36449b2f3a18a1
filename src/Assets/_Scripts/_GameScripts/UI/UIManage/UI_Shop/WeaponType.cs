// the shop's Gun/Shotgun are its short and long guns
public enum WeaponType
{
	Gun,
	Shotgun,
	Knife,
	Gun_Short = Gun,
	Gun_Long = Shotgun,
}
