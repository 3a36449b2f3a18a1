/// <summary>
/// One clothing row as parsed from data, with prices and suit bonus.
/// </summary>
public class ClothesOriData
{
	public int ID;
	public string name;
	public int src_index;
	public int hp;
	public PropertyAddType specAddtype;
	public int spec_num;
	public int price_gem;
	public int price_gold;
	public bool own;
}
