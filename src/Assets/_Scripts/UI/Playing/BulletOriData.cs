/// <summary>
/// Ammo table row giving prices, starting stock, and the limits, step and cost of capacity
/// expansion.
/// </summary>
public class BulletOriData
{
	public int ID;
	public MyGameConst.Bullet bullet_type;
	public string name;
	public int price_gem;
	public int price_gold;
	public int sell_num;
	public int origin_own;
	public int origin_max;
	public int expand_max;
	public int expand_step;
	public DropGoodsType expand_goods;
	public int expand_num;
}
