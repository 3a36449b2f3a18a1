//到达场景阶段
public class MissionArriveSceneOriData
{
    public int ID;
    /// <summary>
    /// Unlike the destination stage, no ScenePosType spot is stored here, only the scene.
    /// </summary>
    public GameScenes gameScene;
}
