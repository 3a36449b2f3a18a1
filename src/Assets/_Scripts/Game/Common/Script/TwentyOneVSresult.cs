/// <summary>
/// Possible outcomes of a blackjack hand, including whether insurance was bought.
/// </summary>
public enum TwentyOneVSresult
{
    PlayerBlackJack,
    PlayerWin,
    DealerBust,
    NoBodyWin,
    DealerBlackJack_BuyedIns,
    DealerBlackJack_NoIns,
    PlayerBust,
    DealerWin,
}
