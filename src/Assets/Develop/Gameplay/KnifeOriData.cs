/// <summary>
/// Knife shop row: source index, gem and gold prices, ownership flag.
/// </summary>
public class KnifeOriData
{
	public int ID;
	public string name;
	public int knife_src_index;
	public int price_gem;
	public int price_gold;
	public bool own;
}
