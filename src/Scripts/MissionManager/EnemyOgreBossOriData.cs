public class EnemyOgreBossOriData
{
	public int ID;
	public AnimalType animalType;
	public int max_blood;
	public float attack;
	public float attack_wait_time;
	public float walk_speed;
	public float run_speed;
	public int item_drop;
	public int must_pick;
}
