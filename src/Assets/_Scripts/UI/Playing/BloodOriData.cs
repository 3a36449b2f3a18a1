/// <summary>
/// Vial table row; BloodLoader reads its expand fields to cap and price capacity upgrades.
/// </summary>
public class BloodOriData
{
	public int ID;
	public string name;
	public int recover_blood;
	public int price_gem;
	public int price_gold;
	public int expand_max;
	public int expand_step;
	public DropGoodsType expand_goods;
	public int expand_num;
}
