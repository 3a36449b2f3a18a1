/// <summary>
/// 任务触发区的参数: 任务类型和ID
/// </summary>
public class ColliderMissionParam
{
    public MissionUnlockType missionType;
    public int missionID;

    /// <summary>
    /// Copies both arguments unchanged, with no range or validity check on missionID.
    /// </summary>
    public ColliderMissionParam(MissionUnlockType _missionType, int _missionID)
    {
        missionType = _missionType;
        missionID = _missionID;
    }
}
