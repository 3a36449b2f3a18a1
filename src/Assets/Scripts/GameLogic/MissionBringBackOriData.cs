//带回阶段 (把东西/人带回给发任务的人)
public class MissionBringBackOriData
{
    /// <summary>
    /// ID is the key MissionBringBackLoader stores this row under.
    /// </summary>
    public int ID;
    public GameScenes gameScene;
    public ScenePosType scenePosType;
    public bool hasEnemy;
    public int kill_enemy_id;
}
