// as the goods IDs 0..16 (Configs/goods) and MyString.DropItemUIName
public enum DropGoodsType
{
	BloodVial,
	BigBloodVial,
	PistolAmmo,
	ShotgunAmmo,
	RifleAmmo,
	DeerSkin,
	CheetahSkin,
	BearSkin,
	WolfSkin,
	FoxSkin,
	GunPart1,
	GunPart2,
	GunPart3,
	GunPart4,
	WHISKY,
	Gold,
	Diamond,
}
