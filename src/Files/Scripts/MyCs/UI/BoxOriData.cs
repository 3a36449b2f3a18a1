/// <summary>
/// Box table row; cd_time is the refresh cool-down in hours, used by BoxLoader.
/// </summary>
public class BoxOriData
{
    public int ID;
    public BoxType boxType;
    public string name;
    public int cd_time;
    public int price_gem;
    public int price_gold;
}
