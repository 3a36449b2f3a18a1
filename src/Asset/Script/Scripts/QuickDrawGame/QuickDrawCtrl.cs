/*
 * Static state for the quick-draw minigame: the bet, the round counter, the result of the last
 * round and the payout. Each round, the AI's wait times and moves are drawn at random from that
 * round's draw-game data, and rounds past 5 reuse the fifth row. SetNextRound advances the
 * counter, and Calculate multiplies the bet by the reward ratio.
 */
using UnityEngine;

public class QuickDrawCtrl
{
    public static int betNumber;
    public static float TargetEarnRadio;
    public static int currentRound = 1;
    public static int winNumber;
    /// <summary>
    /// Set by SetCurRoundMyWin and read by IsGameFinished. InitQD does not reset it.
    /// </summary>
    static bool CurRoundMyWin;


    public static void InitQD(int _betNumber)
    {
        currentRound = 1;
        betNumber = _betNumber;
        TargetEarnRadio = 0;
    }

    static void UpdateEarnRadio()
    {
        // Uses the row of the previous round. Round 1 gives 0, round 3 reads index 1, and round 6
        // or later reads index 4, so at least five kind IDs are needed.
        if (currentRound <= 1)
        {
            TargetEarnRadio = 0;
        }
        else if (currentRound >= 6)
        {
            TargetEarnRadio = DrawGameLoader.GetDrawGameOriData(DrawGameLoader.GetDrawGameKindIDs()[4]).reward;
        }
        else
        {
            TargetEarnRadio = DrawGameLoader.GetDrawGameOriData(DrawGameLoader.GetDrawGameKindIDs()[currentRound - 2]).reward;
        }
    }

    public static DrawGameOriData GetOriData()
    {
        // Round 7 clamps to 5 and reads row index 4. Round 0 clamps to 1.
        int count = Mathf.Clamp(currentRound, 1, 5);
        return DrawGameLoader.GetDrawGameOriData(DrawGameLoader.GetDrawGameKindIDs()[count - 1]);
    }

    public static float GetWaitingTime()
    {
        DrawGameOriData oriData = GetOriData();
        return UnityEngine.Random.Range(oriData.idle_min_time, oriData.idle_max_time);
    }

    public static int GetMoveStep()
    {
        DrawGameOriData oriData = GetOriData();
        // Integer Random.Range excludes its max, so the +1 makes move_max_step a possible result.
        // The float versions include both ends.
        return UnityEngine.Random.Range(oriData.move_min_step, oriData.move_max_step + 1);
    }

    public static int GetMoveNum()
    {
        DrawGameOriData oriData = GetOriData();
        return UnityEngine.Random.Range(oriData.move_min_num, oriData.move_max_num + 1);
    }

    public static float GetShootWaitingTime()
    {
        DrawGameOriData oriData = GetOriData();
        return UnityEngine.Random.Range(oriData.shoot_min_time, oriData.shoot_max_time);
    }

    public static void SetNextRound()
    {
        currentRound++;
    }

    public static void SetCurRoundMyWin(bool win)
    {
        CurRoundMyWin = win;
    }

    public static bool IsGameFinished()
    {
		// The game ends when the last round was lost or the round counter passes the number of
		// draw-game kinds.
		return !CurRoundMyWin || currentRound > DrawGameLoader.GetDrawGameKindIDs().Count;
    }

    public static void Calculate()
    {
		UpdateEarnRadio();
		// The product is truncated toward zero. For example, a bet of 10 with ratio 0.35 gives 3.
		winNumber = (int)((float)betNumber * TargetEarnRadio);
    }

    public static QuickDrawAiMoveState GetQuickDrawMoveState(PlayerBase player)
    {
        QuickDrawAiMoveState quickDrawState = QuickDrawAiMoveState.ContinueStep;
        // Moving is finished once the completed moves reach QdMoveNum.
        if (player.m_dPlayerBaseData.QdCurNum >= player.m_dPlayerBaseData.QdMoveNum)
        {
            quickDrawState = QuickDrawAiMoveState.MoveFinish;
        }
        else
        {
            quickDrawState = QuickDrawAiMoveState.ContinueStep;
        }

        return quickDrawState;
    }

    public static void AddQuickDrawMoveStep(PlayerBase player)
    {
        // For example, with QdMoveStep 3 the steps go 1, 2, 3. On 4 the step resets to 1, a new
        // step length is drawn, one move is counted, and left or right is picked with equal
        // chance.
        player.m_dPlayerBaseData.QdCurStep = player.m_dPlayerBaseData.QdCurStep + 1;
        if (player.m_dPlayerBaseData.QdCurStep > player.m_dPlayerBaseData.QdMoveStep)
        {
            player.m_dPlayerBaseData.QdCurStep = 1;
            player.m_dPlayerBaseData.QdMoveStep = GetMoveStep();
            player.m_dPlayerBaseData.QdCurNum = player.m_dPlayerBaseData.QdCurNum + 1;
            player.m_dPlayerBaseData.isMoveLeft = UnityEngine.Random.Range(0f, 1f) < 0.5f ? true : false;
        }
    }
}
