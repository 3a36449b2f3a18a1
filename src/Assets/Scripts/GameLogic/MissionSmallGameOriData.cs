//小游戏阶段: finish_time 是要达到的成绩 (回合数/名次/胜局数)
public class MissionSmallGameOriData
{
    public int ID;
    public GameScenes gameScene;
    public MiniGameType miniGameType;
    public float finish_time;
}
