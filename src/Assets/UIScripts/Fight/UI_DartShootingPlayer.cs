/*
 * Fills one player's score panel in the dart HUD from DartCtrl's static state. UpdateState clears
 * the three throw labels. For the player whose turn it is, it then shows the throws up to
 * currentScoreIndex and previews the remaining score after them. The other player's panel shows
 * only their stored remaining score.
 */
using UnityEngine;

public class UI_DartShootingPlayer : MonoBehaviour
{
	public UILabel lLeftNum;
	public UILabel lScore1;
	public UILabel lScore2;
	public UILabel lScore3;

    public void Hide()
    {
        gameObject.SetActiveRecursively(false);
    }

	public void UpdateState(TeamColor color)
	{
		lScore1.text = string.Empty;
		lScore2.text = string.Empty;
		lScore3.text = string.Empty;

		// Running total of this turn's throws, used for the remaining-score preview below.
		int curScore = 0;
		switch(color)
		{
		case TeamColor.Red:
		{
			switch(DartCtrl.currentPlayerColor)
			{
				case TeamColor.Red:
					// Index 0 shows the first throw, 1 the first two, and 2 all three. Any other
					// index shows none and leaves the sum at 0.
					if (DartCtrl.currentScoreIndex == 0)
					{
						curScore += DartCtrl.redScore1;
						lScore1.text = DartCtrl.redScore1.ToString();
					}
					else if (DartCtrl.currentScoreIndex == 1)
					{
						curScore += DartCtrl.redScore1;
						curScore += DartCtrl.redScore2;
						lScore1.text = DartCtrl.redScore1.ToString();
						lScore2.text = DartCtrl.redScore2.ToString();						
					}
					else if (DartCtrl.currentScoreIndex == 2)
					{
						curScore += DartCtrl.redScore1;
						curScore += DartCtrl.redScore2;
						curScore += DartCtrl.redScore3;
						lScore1.text = DartCtrl.redScore1.ToString();
						lScore2.text = DartCtrl.redScore2.ToString();	
						lScore3.text = DartCtrl.redScore3.ToString();	
					}
					
					// Preview rules: a sum equal to the remaining score shows 0. A sum that would
					// leave exactly 1 or go below 0 shows the remaining score unchanged. Otherwise
					// the label shows the difference. For example, with 50 remaining, throws of 20
					// and 10 show 20, while a sum of 49 or 60 shows 50.
					if (DartCtrl.redLeftScore == curScore)
					{
						lLeftNum.text = "0";
					}
					else if (DartCtrl.redLeftScore - 1 <= curScore)
					{
						lLeftNum.text = DartCtrl.redLeftScore.ToString();
					}
					else
					{
						lLeftNum.text = (DartCtrl.redLeftScore-curScore).ToString();
					}
					break;
				case TeamColor.Blue:
					// While blue is throwing, red's panel shows only red's stored remaining score.
					lLeftNum.text = DartCtrl.redLeftScore.ToString();
					break;
			}
			break;
		}
		case TeamColor.Blue:
		{
			switch(DartCtrl.currentPlayerColor)
			{
				case TeamColor.Red:
					// While red is throwing, blue's panel shows only blue's stored remaining
					// score.
					lLeftNum.text = DartCtrl.blueLeftScore.ToString();
					break;
				case TeamColor.Blue:
					// Same rules as the red branch, applied to the blue scores.
					if (DartCtrl.currentScoreIndex == 0)
					{
						curScore += DartCtrl.blueScore1;
						lScore1.text = DartCtrl.blueScore1.ToString();
					}
					else if (DartCtrl.currentScoreIndex == 1)
					{
						curScore += DartCtrl.blueScore1;
						curScore += DartCtrl.blueScore2;
						lScore1.text = DartCtrl.blueScore1.ToString();
						lScore2.text = DartCtrl.blueScore2.ToString();						
					}
					else if (DartCtrl.currentScoreIndex == 2)
					{
						curScore += DartCtrl.blueScore1;
						curScore += DartCtrl.blueScore2;
						curScore += DartCtrl.blueScore3;
						lScore1.text = DartCtrl.blueScore1.ToString();
						lScore2.text = DartCtrl.blueScore2.ToString();	
						lScore3.text = DartCtrl.blueScore3.ToString();	
					}
					
					if (DartCtrl.blueLeftScore == curScore)
					{
						lLeftNum.text = "0";
					}
					else if (DartCtrl.blueLeftScore - 1 <= curScore)
					{
						lLeftNum.text = DartCtrl.blueLeftScore.ToString();
					}
					else
					{
						lLeftNum.text = (DartCtrl.blueLeftScore-curScore).ToString();
					}
					break;
			}
			break;
		}
		}
	}
}
