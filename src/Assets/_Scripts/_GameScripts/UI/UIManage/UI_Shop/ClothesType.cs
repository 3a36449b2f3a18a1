/// <summary>
/// Outfit slots; UI_Shop_Model stores one selected item ID for each slot.
/// </summary>
public enum ClothesType
{
	Head,
	Body,
	Pants,
}
