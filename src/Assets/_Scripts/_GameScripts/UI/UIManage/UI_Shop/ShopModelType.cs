// 商店中展示的模型种类
public enum ShopModelType
{
	/// <summary>
	/// The default; UI_Shop_Model starts with it and reports -1 as the shown ID.
	/// </summary>
	Null,
	Player,
	Horse,
	Weapon,
	Box,
	Supply
}
