/// <summary>
/// Plain data record pricing one good for sale in gold or gems.
/// </summary>
public class GoodsOriData
{
	public int ID;
	public DropGoodsType dropGoodsType;
	public string name;
	public int sell_gold;
	public int sell_gem;
}
