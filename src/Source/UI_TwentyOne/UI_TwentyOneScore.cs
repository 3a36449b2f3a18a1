/*
 * Shows the player's and dealer's point totals. While the hand is open, a hand with two totals
 * shows both, and the dealer's totals get a "?+" prefix while dealerShowCards is false. When
 * Finish is true, each side shows a single total.
 */
using UnityEngine;

public class UI_TwentyOneScore : MonoBehaviour
{
    private UI_TwentyOnePlaying uiShooting;

    public UILabel lPlayerScore;
    public UILabel lDealerScore;

    public void Show(UI_TwentyOnePlaying _uiSP)
    {
        uiShooting = _uiSP;
        this.gameObject.SetActiveRecursively(true);

        EnableButtons();
        UpdateScore(false);
    }

    public void Hide(object param)
    {
        this.gameObject.SetActiveRecursively(false);
    }

    public void EnableButtons()
    {
    }

    public void DisableButtons()
    {
    }

    private void ButtonOnClicked(GameObject button)
    {
    }

    public void UpdateScore(bool Finish)
    {
        bool hasTowPoint = false;
        int point1 = 0;
        int point2 = 0;
        // The return value says whether two totals exist; both totals arrive through the ref
        // arguments.
        hasTowPoint = TwentyOneCtrl.GetPlayerPokerPoints(ref point1, ref point2);

        if (!Finish)
        {
            if (hasTowPoint)
                lPlayerScore.text = point1.ToString() + " / " + point2.ToString();
            else
                lPlayerScore.text = point1.ToString();

            // Reuses point1 and point2 for the dealer, overwriting the player's totals.
            hasTowPoint = TwentyOneCtrl.GetDealerPokerPoints(ref point1, ref point2);
            if (TwentyOneCtrl.dealerShowCards)
            {
                if (hasTowPoint)
                    lDealerScore.text = point1.ToString() + " / " + point2.ToString();
                else
                    lDealerScore.text = point1.ToString();
            }
            else
            {
                if (hasTowPoint)
                    lDealerScore.text = "?+" + point1.ToString() + " / ?+" + point2.ToString();
                else
                    lDealerScore.text = "?+" + point1.ToString();
            }
        }
        else
        {
            // Takes point2 unless it is over 21, and otherwise falls back to point1: totals of 7
            // and 17 give 17, and totals of 12 and 22 give 12.
            int playerPoint = point2 > 21 ? point1 : point2;
            hasTowPoint = TwentyOneCtrl.GetDealerPokerPoints(ref point1, ref point2);
            int dealerPoint = point2 > 21 ? point1 : point2;
            lPlayerScore.text = playerPoint.ToString();
            lDealerScore.text = dealerPoint.ToString();
        }
    }
};
