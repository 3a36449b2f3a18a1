public class EnemyZombiesOriData
{
	public int ID;
	public AnimalType animalType;
	public int max_blood;
	public float attack;
	public float attack_wait_time;
	public float attack_range;
	public float walk_speed;
	public float run_speed;
	public int item_drop;
	public int must_pick;
	public bool isCrawl;
}
