/// <summary>
/// Bonus kinds, with Null at 0; ClothesLoader applies only HpAdd, GoldUp and MoveUp.
/// </summary>
public enum PropertyAddType
{
	Null,
	HpAdd,
	KnifeUp,
	HeadshotUp,
	GoldUp,
	MoveUp,
	HumanUp,
	NonhumanUp,
}
