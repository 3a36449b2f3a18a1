/// <summary>
/// Holds the saved player state as JSON; gun_kind_ID chooses whose gun data Player and ReloadState
/// read.
/// </summary>
public class MyPlayerRealtimeData
{
	public int head_ID;
	public int body_ID;
	public int pant_ID;
	public int horse_ID;
	public bool isUsingGun;
	public int gun_kind_ID;
	public int pistol_ID;
	public int long_gun_ID;
	public int knife_ID;
	public int max_blood;
	public int current_blood;
}
