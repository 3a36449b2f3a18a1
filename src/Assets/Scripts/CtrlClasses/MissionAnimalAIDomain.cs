//任务动物的活动范围
public enum MissionAnimalAIDomain 
{
    /// <summary>
    /// MissionAnimalLoader returns None for any ID not in its table.
    /// </summary>
    None,
    MissionArea,
}
