/// <summary>
/// Flat row of a non-task NPC as parsed from data: type, prefab, combat, weapons, mount, speeds and
/// drops.
/// </summary>
public class NonTaskNpcOriData
{
	public int ID;
	public AnimalType animalType;
	public string prefabClass;
	public int max_blood;
	public float attack;
	public float hit_rate;
	public float shoot_time;
	public int bullet_num;
	public int gun_ID;
	public int horse_ID;
	public float walk_speed;
	public float run_speed;
	public int item_drop;
	public int must_pick;
}
