//任务中生成的人物的种类 (两代代码的名字指同一种)
public enum MissionNpcType 
{
    MainMissionNPC,
    MissionMainNpc = MainMissionNPC,
    BranchMissionNPC,
    MissionBranchNpc = BranchMissionNPC,
    PermanentNPC,
    NonTaskPerNpc = PermanentNPC,
    /// <summary>
    /// MissionAnimalHorse has no alias and takes the next value, 3.
    /// </summary>
    MissionAnimalHorse,
}
