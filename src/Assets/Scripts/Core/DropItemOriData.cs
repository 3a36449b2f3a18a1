/// <summary>
/// One drop-table row: three item entries, each with an id, min, max and prob.
/// </summary>
public class DropItemOriData
{
	public int ID;
	public int item1_id;
	public int item1_min;
	public int item1_max;
	public float item1_prob;
	public int item2_id;
	public int item2_min;
	public int item2_max;
	public float item2_prob;
	public int item3_id;
	public int item3_min;
	public int item3_max;
	public float item3_prob;
}
