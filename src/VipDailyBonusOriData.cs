/// <summary>
/// One row of the VIP daily bonus table: its ID and one item's ID and count.
/// </summary>
public class VipDailyBonusOriData
{
    public int ID;
    public int item1_id;
    public int item1_num;
}
