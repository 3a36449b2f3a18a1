/// <summary>
/// One horse table row: walk and run speeds, acceleration, sprint time limits, gem and gold prices,
/// and whether it is owned.
/// </summary>
public class HorseOriData
{
	public int ID;
	public string name;
	public int src_index;
	public int blood;
	public float walk_speed;
	public float run_speed;
	public float max_run_speed;
	public float acc;
	public float dec;
	public float sprintAcc;
	public float max_run_time;
	public float max_run_recover_time;
	public int price_gem;
	public int price_gold;
	public bool own;
}
