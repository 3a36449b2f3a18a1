/// <summary>
/// Holds one row of the guns table; level-0 rows define a gun kind, and own and bullet_num seed its
/// first saved state.
/// </summary>
public class GunOriData
{
	public int ID;
	public int gun_level;
	public string name;
	public int gun_type;
	public int gun_src_index;
	public int bullet_ID;
	public int bullet_num;
	public int gun_atk;
	public int gun_range;
	public float shoot_time;
	public float reload_time;
	public int price_gem;
	public int price_gold;
	public bool own;
}
