// order of a box type's rows in Configs/box_drop
public enum BoxDropLevel
{
	VeryRare,
	Rare,
	Uncommon,
	Common,
}
