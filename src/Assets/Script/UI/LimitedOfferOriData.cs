/// <summary>
/// Offer row; BuyedItem grants gun_ID, or gold and gem if the gun is already owned.
/// </summary>
public class LimitedOfferOriData
{
    public int ID;
    public float price;
    public long time;
    public int gun_ID;
    public int gold;
    public int gem;
}
