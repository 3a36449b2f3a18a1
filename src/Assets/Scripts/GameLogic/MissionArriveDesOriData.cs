//到达目的地阶段
public class MissionArriveDesOriData
{
    public int ID;
    public GameScenes gameScene;
    /// <summary>
    /// Together with gameScene, this picks the placed spot that must be reached.
    /// </summary>
    public ScenePosType scenePosType;
}
