// 商店的分页
public enum ShopWindow
{
	/// <summary>
	/// As the first member it is the default of any unset ShopWindow field.
	/// </summary>
	Null,
	Clothes,
	Weapon,
	Horse,
	Supplies,
	Box
}
