public class EnemyNpcOriData
{
	public int ID;
	public AnimalType animalType;
	public int max_blood;
	public int blood;
	public float attack;
	public float hit_rate;
	public float freq;
	public float shoot_time;
	public int bullet_num;
	public bool isUsingGun;
	public int gun_ID;
	public int knife_ID;
	public int horse_ID;
	public int isHatHaveOutline;
	public float walk_speed;
	public float run_speed;
	public int sound;
	public float sound_para0;
	public float sound_para1;
	public float sound_para2;
	public int item_drop;
	public int must_pick;
	public int is_must_pick;
}
