/// <summary>
/// Loot row of four alternative items; BoxLoader reads them by field name, so fields must keep
/// names like item2_num.
/// </summary>
public class BoxDropOriData
{
    public int ID;
    public BoxDropType boxDropType1;
    public int item1_id;
    public int item1_num;
    public BoxDropType boxDropType2;
    public int item2_id;
    public int item2_num;
    public BoxDropType boxDropType3;
    public int item3_id;
    public int item3_num;
    public BoxDropType boxDropType4;
    public int item4_id;
    public int item4_num;
}
