/// <summary>
/// One quick draw row, stored by DrawGameLoader and keyed by ID, with paired min and max settings.
/// </summary>
public class DrawGameOriData
{
    public int ID;
    public float reward;
    public float idle_min_time;
    public float idle_max_time;
    public float shoot_min_time;
    public float shoot_max_time;
    public int move_min_num;
    public int move_max_num;
    public int move_min_step;
    public int move_max_step;
}
