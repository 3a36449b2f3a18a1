//小游戏阶段的成绩, 找东西阶段捡到的个数
public class MissionData
{
    static int foundGoodsNum; //每个场景的MissionCtrl都新建MissionData, 找东西的个数跨场景保留
    /// <summary>
    /// The instance property reads and writes the static field, so every MissionData shares one
    /// count.
    /// </summary>
    public int FoundGoodsNum { get { return foundGoodsNum; } set { foundGoodsNum = value; } }
    public int CurWinSmallGameNum;
    public float DartFinishMinRound;
    public int HorseRideWinSilver;
    public float QuickDrawCurrentRounds;
    public float ShootPracticeCurrentRounds;

    /// <summary>
    /// Resets only the small-game results and leaves FoundGoodsNum untouched, so the found count
    /// survives.
    /// </summary>
    public void ClearSmallGame()
    {
        CurWinSmallGameNum = 0;
        DartFinishMinRound = 0;
        HorseRideWinSilver = 0;
        QuickDrawCurrentRounds = 0;
        ShootPracticeCurrentRounds = 0;
    }
}
