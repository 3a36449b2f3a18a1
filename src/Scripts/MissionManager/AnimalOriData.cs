/// <summary>
/// One parsed row of the animal table; the enemy row classes extend it with their own columns.
/// </summary>
public class AnimalOriData
{
	public int ID;
	public AnimalType animalType;
	public int max_blood;
	public float attack;
	public float attack_wait_time;
	public bool canAttack;
	public float walk_speed;
	public float run_speed;
	public float radius_range;
	public int item_drop;
	public int must_pick;
}
