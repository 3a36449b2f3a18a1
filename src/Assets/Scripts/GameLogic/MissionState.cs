/// <summary>
/// No mission running, or one in progress; NoMission is the default.
/// </summary>
public enum MissionState
{
    NoMission,
    DoingMission,
}
