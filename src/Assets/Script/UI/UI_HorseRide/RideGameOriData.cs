/// <summary>
/// One ride-table row: its scene and the times GetMedal compares against.
/// </summary>
public class RideGameOriData
{
	public int ID;
	public GameScenes gameScene;
	public float gold_time;
	public float silver_time;
	public float bronze_time;
}
