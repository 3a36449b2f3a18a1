//任务额外目标的统计数据，用 JsonMapper 存档
public class MissionSpecialData
{
    public int FinishRoundNum;
    public int GainCoinNum;
    public bool HasUseKinife;
    public bool HasUsePistolGun;
    public bool HasUseRilfe;
    public bool HasUseShotgun;
    public bool HasUsedBlood;
    public int HeadShotNum;
    public int HitNum;
    public int HitSumNum;
    public int KillEnemyNotOnHorseNum;
    /// <summary>
    /// Unlike every other flag this one starts true, and ClearData sets it back to true, so it
    /// holds until some caller sets it false.
    /// </summary>
    public bool KillEnemyOneShoot = true;
    public int KnifeKillEnmiesNum;
    public int MaxComboNum;
    public int StartMissionTimeSeconds;
    public int WinRanking;
    public bool hasBeHurt;

    /// <summary>
    /// Restores each field to the same value its initializer gives, so a cleared record matches a
    /// new one.
    /// </summary>
    public void ClearData()
    {
        FinishRoundNum = 0;
        GainCoinNum = 0;
        HasUseKinife = false;
        HasUsePistolGun = false;
        HasUseRilfe = false;
        HasUseShotgun = false;
        HasUsedBlood = false;
        HeadShotNum = 0;
        HitNum = 0;
        HitSumNum = 0;
        KillEnemyNotOnHorseNum = 0;
        KillEnemyOneShoot = true;
        KnifeKillEnmiesNum = 0;
        MaxComboNum = 0;
        StartMissionTimeSeconds = 0;
        WinRanking = 0;
        hasBeHurt = false;
    }

    //isTotal: round 是这局小游戏用掉的总回合数，否则累加
    public void AddFinishRound(int round, bool isTotal)
    {
        // With isTotal the count replaces the stored value, otherwise it adds: stored 3, then
        // AddFinishRound(2, false) gives 5, while AddFinishRound(2, true) gives 2.
        FinishRoundNum = isTotal ? round : FinishRoundNum + round;
    }

    public void AddWinGoldNumber(int gold)
    {
        GainCoinNum += gold;
    }

    public void SetMaxComboNum(int combo)
    {
        // Keeps the highest combo reported: stored 7, a report of 4 keeps 7, a report of 9 gives
        // 9.
        MaxComboNum = System.Math.Max(MaxComboNum, combo);
    }

    public void SetMissionStartTimeSecond(float seconds)
    {
        // The cast drops the fraction, so 12.9 seconds is stored as 12.
        StartMissionTimeSeconds = (int)seconds;
    }

    public void SetUsedBlood(bool used)
    {
        HasUsedBlood = used;
    }

    public void SetWinRanking(int ranking)
    {
        WinRanking = ranking;
    }
}
