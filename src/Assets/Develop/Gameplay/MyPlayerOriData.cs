/// <summary>
/// Holds the starting values from the player table; LoadData copies its equipment IDs and blood
/// into a new save.
/// </summary>
public class MyPlayerOriData
{
	public int blood;
	public float walk_speed;
	public float run_speed;
	public float acc;
	public float dec;
	public int head_ID;
	public int body_ID;
	public int pant_ID;
	public int gun_ID;
	public int knife_ID;
	public int horse_ID;
}
