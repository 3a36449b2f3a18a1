/// <summary>
/// Saved per-gun state; BoxLoader reads own to see whether a dropped gun is owned.
/// </summary>
public class GunRealtimeData
{
    public bool own;
    public int currentLevel;
    public int bulletsNum;
}
