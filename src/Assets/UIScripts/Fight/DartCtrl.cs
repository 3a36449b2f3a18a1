/*
 * Keeps a whole 301 darts match in static fields that the UI reads between calls. ShootDart fills
 * this turn's slot for the current player. It judges finish or bust against the remaining score
 * minus the turn's sum, because the remaining score is only reduced in NextTurn. NextTurn then
 * commits or drops the turn, passes play on and clears the slots through ClearTurn.
 */
using UnityEngine;

// 301 飞镖规则: InitDart(下注, 人数); 红方(玩家1)先投, 双人时蓝方(玩家2)轮流, 每轮每人三镖;
// ShootDart(屏幕点) 投一镖 (剩余分数在 NextTurn 时才扣) -> currentScoreState: Shooting 继续投; *_Round_Finish 三镖投完; *_Bust_Finish 爆镖(本轮作废);
// *_Game_Finish 剩余分数正好为0, 获胜 (winNumber 已算好). 轮次结束后 NextTurn().
public class DartCtrl
{
    public const int StartScore = 301;
    /// <summary>
    /// Board numbers run clockwise from the top, and index i covers 18 degrees centred on i*18,
    /// which is why GetScore adds 9 before dividing.
    /// </summary>
    static readonly int[] sectors = { 20, 1, 18, 4, 13, 6, 10, 15, 2, 17, 3, 19, 7, 16, 8, 11, 14, 9, 12, 5 };

    public static int betNumber;
    public static int winNumber;
    public static int playerNumber = 1;
    public static bool GiveUp = false;
    public static int currentRound = 1;
    public static TeamColor currentPlayerColor = TeamColor.Red;
    public static DartScoreState currentScoreState = DartScoreState.Shooting;
    /// <summary>
    /// -1 means no dart has been thrown this turn; each ShootDart moves it on to 0, 1, then 2.
    /// </summary>
    public static int currentScoreIndex = -1;
    public static int CurrentScore;
    public static Vector3 shootTarget;
    public static int redLeftScore, redScore1, redScore2, redScore3;
    public static int blueLeftScore, blueScore1, blueScore2, blueScore3;

    public static void InitDart(int _betNumber, int _playerNumber)
    {
        betNumber = _betNumber;
        playerNumber = _playerNumber;
        winNumber = 0;
        GiveUp = false;
        currentRound = 1;
        redLeftScore = StartScore;
        blueLeftScore = StartScore;
        currentPlayerColor = TeamColor.Red;
        ClearTurn();
    }

    public static bool IsDoublePlayer()
    {
        return playerNumber == 2;
    }

    static void ClearTurn()
    {
        currentScoreIndex = -1;
        currentScoreState = DartScoreState.Shooting;
        CurrentScore = 0;
        redScore1 = redScore2 = redScore3 = 0;
        blueScore1 = blueScore2 = blueScore3 = 0;
    }

    // 本轮已投的分数和
    public static int GetCurrentTeamSumScore()
    {
        if (currentPlayerColor == TeamColor.Red)
            return redScore1 + redScore2 + redScore3;
        return blueScore1 + blueScore2 + blueScore3;
    }

    // 镖盘上的点 (半径1) 的分数: 内靶心50, 外靶心25, 三倍环, 双倍环, 盘外0
    public static int GetScore(Vector2 p)
    {
        float r = p.magnitude;
        if (r > 1f)
            return 0;
        if (r < 0.037f)
            return 50;
        if (r < 0.094f)
            return 25;
        // Atan2(x, y) puts 0 degrees straight up and grows clockwise; e.g. (0.5, 0) gives 90 + 9 =
        // 99, 99 / 18 = 5, so the sector is 6.
        float angle = Mathf.Repeat(Mathf.Atan2(p.x, p.y) * Mathf.Rad2Deg + 9f, 360f);
        int score = sectors[(int)(angle / 18f) % 20];
        // Rings are applied after the number is found; e.g. a hit at radius 0.6 in the 20 sector
        // scores 60, and at radius 1.0 it scores 40.
        if (r >= 0.58f && r < 0.63f)
            return score * 3;
        if (r >= 0.95f)
            return score * 2;
        return score;
    }

    // 瞄准的屏幕点映射到镖盘 (屏幕中心为靶心), 手抖有少许偏差
    public static DartScoreState ShootDart(Vector2 screenPos)
    {
        // The screen centre maps to the bull and 0.4 of the screen height maps to the rim; on a
        // 1000-pixel-high screen, a tap 400 pixels above centre gives aim y = 1.
        Vector2 aim = (screenPos - new Vector2(Screen.width, Screen.height) * 0.5f) / (Screen.height * 0.4f);
        // Adds a random offset of up to 0.08 board radii in any direction.
        aim += Random.insideUnitCircle * 0.08f;
        Transform board = DartPosCtrl.GetInstance().DartBoard;
        shootTarget = board.TransformPoint(new Vector3(aim.x, aim.y, 0));
        CurrentScore = GetScore(aim);
        ++currentScoreIndex;

        bool red = currentPlayerColor == TeamColor.Red;
        if (red)
        {
            if (currentScoreIndex == 0) redScore1 = CurrentScore;
            else if (currentScoreIndex == 1) redScore2 = CurrentScore;
            else redScore3 = CurrentScore;
        }
        else
        {
            if (currentScoreIndex == 0) blueScore1 = CurrentScore;
            else if (currentScoreIndex == 1) blueScore2 = CurrentScore;
            else blueScore3 = CurrentScore;
        }

        // The remaining score does not yet include this turn, so the turn's running sum is
        // subtracted here.
        int left = (red ? redLeftScore : blueLeftScore) - GetCurrentTeamSumScore();
        if (left == 0)
        {
            currentScoreState = red ? DartScoreState.red_Game_Finish : DartScoreState.blue_Game_Finish;
            Calculate();
        }
        else if (left <= 1)
        {
            currentScoreState = red ? DartScoreState.red_Bust_Finish : DartScoreState.blue_Bust_Finish;
        }
        else if (currentScoreIndex == 2)
        {
            currentScoreState = red ? DartScoreState.red_Round_Finish : DartScoreState.blue_Round_Finish;
        }
        return currentScoreState;
    }

    // 记下本轮得分 (爆镖不算), 换人 (双人) 或进入下一回合
    public static void NextTurn()
    {
        // Only a normal round end commits the sum; after a bust the remaining score stays as it
        // was before the turn.
        if (currentScoreState == DartScoreState.red_Round_Finish)
            redLeftScore -= GetCurrentTeamSumScore();
        else if (currentScoreState == DartScoreState.blue_Round_Finish)
            blueLeftScore -= GetCurrentTeamSumScore();
        // Red then Blue in two-player games; the round number grows only when play returns to Red,
        // so with one player every turn is a new round.
        if (IsDoublePlayer() && currentPlayerColor == TeamColor.Red)
        {
            currentPlayerColor = TeamColor.Blue;
        }
        else
        {
            currentPlayerColor = TeamColor.Red;
            ++currentRound;
        }
        ClearTurn();
    }

    // 回合越少奖励越多: 3回合内3倍, 5回合内2倍, 8回合内1.5倍, 12回合内1倍, 之后一半; 放弃没有
    public static void Calculate()
    {
        // E.g. a finish in round 4 with bet 100 pays 200, and in round 13 it pays 50; the int cast
        // drops fractions.
        float rate = currentRound <= 3 ? 3f : currentRound <= 5 ? 2f : currentRound <= 8 ? 1.5f : currentRound <= 12 ? 1f : 0.5f;
        winNumber = GiveUp ? 0 : (int)(betNumber * rate);
    }
}
