// 商店物品按钮的状态
public enum ShopButtonState
{
	/// <summary>
	/// First member, so an unassigned value of this type reads Buy.
	/// </summary>
	Buy,
	Open,
	Owned,
	Equiped
}
