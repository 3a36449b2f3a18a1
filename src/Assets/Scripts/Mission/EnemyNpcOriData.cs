/// <summary>
/// Enemy NPC row: the inherited animal fields plus blood, accuracy, weapons, mount, outline, sound
/// and pick settings.
/// </summary>
public class EnemyNpcOriData : AnimalOriData
{
	public int blood;
	public float hit_rate;
	public float freq;
	public int bullet_num;
	public bool isUsingGun;
	public int gun_ID;
	public int knife_ID;
	public int horse_ID;
	public int isHatHaveOutline;
	public int sound;
	public float sound_para0;
	public float sound_para1;
	public float sound_para2;
	public int is_must_pick;
	public float shoot_time { get { return attack_wait_time; } } // 开枪的间隔就是攻击的间隔
}
