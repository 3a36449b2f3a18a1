/// <summary>
/// Three mission groups, Main, Branch and Daily, valued 0, 1 and 2.
/// </summary>
public enum MissionUnlockType
{
    Main,
    Branch,
    Daily,
}
