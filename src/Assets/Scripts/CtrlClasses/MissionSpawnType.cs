//动物/敌人为何出现在场景中
public enum MissionSpawnType 
{
    NormalFieldPig,     //野外随机出现
    OptionalMission,    //可选任务的目标
    RequiredMission,    //当前任务必需的目标
}
