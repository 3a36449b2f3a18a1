/// <summary>
/// Box drop categories; Null, the first member, is the default value.
/// </summary>
public enum BoxDropType
{
	Null,
	Clothes,
	Goods,
	Guns,
	Knifes,
}
