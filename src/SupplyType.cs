/// <summary>
/// Kinds of supply an item can give: bullets or blood.
/// </summary>
public enum SupplyType
{
    Bullet,
    Blood,
}
