/// <summary>
/// A branch mission row: every base mission field plus the main mission that gates it.
/// </summary>
public class MissionBranchOriData : MissionBaseOriData
{
    public int unlock_main_ID;      //完成这个主线任务后解锁, -1 一开始就解锁
}
