using System.Collections.Generic;

//杀敌阶段: 一波敌人 (enemyTypes[i] 用 enemy_IDs[i] 的配置)
public class MissionKillEnemyOriData
{
    public int ID;
    public GameScenes gameScene;
    public ScenePosType scenePosType;
    public List<ModelBonesType> enemyTypes = new List<ModelBonesType>();
    public List<int> enemy_IDs = new List<int>();
    public float wait_time;     //>0: 等这么多秒后下一波接着来
    public float limit_time;    //>0: 必须在这么多秒内杀光
}
