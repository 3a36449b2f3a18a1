/*
 * Holds one blackjack round in static fields: a shuffled 52-card deck plus the player and dealer
 * hands, shared by every caller. StartRound has to run first, because Draw takes from the deck it
 * fills and DealerShowsAce reads dealerCards[1]. Every total comes from GetPoints. BestPoint,
 * IsBlackJack, the dealer's drawing loop and the result all build on it, and Calculate turns that
 * result and BetNumber into WinNumber.
 */
using UnityEngine;
using System.Collections.Generic;

// 21点规则: 下注后 StartRound() 发牌 (庄家第一张暗牌); 庄家明牌是A时 (DealerShowsAce) 可买保险 buyInsurance;
// 玩家 PlayerHit() 要牌 (加倍时界面已扣钱并加倍 BetNumber, 只再要一张); 停牌后 DealerPlay() 庄家亮牌, 不到17点继续要;
// 最后 Calculate() 算出 WinNumber, GetTwentyOneVSresult() 为结果
public class TwentyOneCtrl
{
    public static int BetNumber;
    public static int WinNumber;
    public static bool dealerShowCards = false;
    public static bool buyInsurance = false;

    static List<int> deck = new List<int>();
    static List<int> playerCards = new List<int>();
    static List<int> dealerCards = new List<int>();

    public static void StartRound()
    {
        WinNumber = 0;
        dealerShowCards = false;
        buyInsurance = false;
        playerCards.Clear();
        dealerCards.Clear();
        deck.Clear();
        // Each card 0..51 goes into a random slot among the Count + 1 possible places, which
        // shuffles the deck as it is built. Random.Range with int bounds excludes its maximum, so
        // the + 1 is what allows a card to be appended at the end.
        for (int i = 0; i < 52; ++i)
            deck.Insert(Random.Range(0, deck.Count + 1), i);
        // Deals alternate player, dealer, player, dealer. dealerCards[0] becomes the hidden card,
        // and dealerCards[1] the open one.
        playerCards.Add(Draw());
        dealerCards.Add(Draw());
        playerCards.Add(Draw());
        dealerCards.Add(Draw());
    }

    /// <summary>
    /// Takes the last card, so the removal shifts no other elements. The deck is only refilled by
    /// StartRound, and on an empty deck the index is -1, so the call throws.
    /// </summary>
    static int Draw()
    {
        int card = deck[deck.Count - 1];
        deck.RemoveAt(deck.Count - 1);
        return card;
    }

    // 牌面点数: A为1, JQK为10
    static int CardPoint(int card)
    {
        // card % 13 gives 0..12, + 1 gives 1..13, and Min caps it at 10. For example, card 24
        // gives 11 → 12 → 10, and card 13 gives 0 → 1, an ace. Suits play no part.
        return Mathf.Min(card % 13 + 1, 10);
    }

    // point1 为A算1点, point2 为一张A算11点 (不超过21时才有两个点数)
    static bool GetPoints(List<int> cards, int from, ref int point1, ref int point2)
    {
        // point1 counts every ace as 1. Only one ace can ever be raised to 11, since a second
        // would add 20 more. Example A+6: point1 7, point2 17, returns true. Example A+6+9: point1
        // 16, 26 is over 21, so point2 stays 16 and it returns false.
        point1 = 0;
        bool hasAce = false;
        for (int i = from; i < cards.Count; ++i)
        {
            point1 += CardPoint(cards[i]);
            hasAce |= CardPoint(cards[i]) == 1;
        }
        point2 = point1;
        if (hasAce && point1 + 10 <= 21)
        {
            point2 = point1 + 10;
            return true;
        }
        return false;
    }

    /// <summary>
    /// point2 is the best total: the soft total when an ace fits as 11, otherwise the hard total,
    /// which may be over 21.
    /// </summary>
    static int BestPoint(List<int> cards)
    {
        int point1 = 0, point2 = 0;
        GetPoints(cards, 0, ref point1, ref point2);
        return point2;
    }

    static bool IsBlackJack(List<int> cards)
    {
        // Only a two-card 21 counts, so a 21 reached by hitting is not a blackjack.
        return cards.Count == 2 && BestPoint(cards) == 21;
    }

    public static bool GetPlayerPokerPoints(ref int point1, ref int point2)
    {
        return GetPoints(playerCards, 0, ref point1, ref point2);
    }

    // 庄家未亮牌时只算明牌
    public static bool GetDealerPokerPoints(ref int point1, ref int point2)
    {
        // With from = 1 only the open card is counted; for example, an open ace gives point1 1 and
        // point2 11.
        return GetPoints(dealerCards, dealerShowCards ? 0 : 1, ref point1, ref point2);
    }

    public static int GetCardCount(bool player)
    {
        return player ? playerCards.Count : dealerCards.Count;
    }

    public static bool DealerShowsAce()
    {
        // Index 1 is the open card; index 0 stays hidden until dealerShowCards is set.
        return CardPoint(dealerCards[1]) == 1;
    }

    // 庄家 (含暗牌) 是黑杰克: 保险后直接结算
    public static bool DealerHasBlackJack()
    {
        return IsBlackJack(dealerCards);
    }

    public static void PlayerHit()
    {
        playerCards.Add(Draw());
    }

    public static void DealerPlay()
    {
        dealerShowCards = true;
        // The dealer stands on every 17, soft ones too, because BestPoint counts the ace as 11
        // when it fits: A+6 gives 17 and the loop stops.
        while (BestPoint(dealerCards) < 17)
            dealerCards.Add(Draw());
    }

    public static TwentyOneVSresult GetTwentyOneVSresult()
    {
        // Blackjacks are checked first. After that, player bust is checked before dealer bust, so
        // a player over 21 loses even when the dealer also busts.
        bool playerBlackJack = IsBlackJack(playerCards);
        if (IsBlackJack(dealerCards))
        {
            if (playerBlackJack)
                return TwentyOneVSresult.NoBodyWin;
            return buyInsurance ? TwentyOneVSresult.DealerBlackJack_BuyedIns : TwentyOneVSresult.DealerBlackJack_NoIns;
        }
        if (playerBlackJack)
            return TwentyOneVSresult.PlayerBlackJack;
        int player = BestPoint(playerCards);
        int dealer = BestPoint(dealerCards);
        if (player > 21)
            return TwentyOneVSresult.PlayerBust;
        if (dealer > 21)
            return TwentyOneVSresult.DealerBust;
        if (player > dealer)
            return TwentyOneVSresult.PlayerWin;
        if (player < dealer)
            return TwentyOneVSresult.DealerWin;
        return TwentyOneVSresult.NoBodyWin;
    }

    // 返还: 黑杰克 2.5倍, 赢 2倍, 平 退注, 庄家黑杰克时保险 (注的一半) 按2赔1, 输 0
    public static void Calculate()
    {
        // From here on the dealer's totals include the hidden card.
        dealerShowCards = true;
        switch (GetTwentyOneVSresult())
        {
            case TwentyOneVSresult.PlayerBlackJack:
                // Integer math: a bet of 10 pays 25, and a bet of 3 pays 15 / 2 = 7.
                WinNumber = BetNumber * 5 / 2;
                break;
            case TwentyOneVSresult.PlayerWin:
            case TwentyOneVSresult.DealerBust:
                WinNumber = BetNumber * 2;
                break;
            case TwentyOneVSresult.NoBodyWin:
                WinNumber = BetNumber;
                break;
            // The remaining results (player bust, dealer win, dealer blackjack with or without
            // insurance) all pay 0 before the insurance step.
            default:
                WinNumber = 0;
                break;
        }
        // Insurance returns its stake of half the bet plus 2:1, e.g. bet 10 gives 5 * 3 = 15. The
        // division truncates first, so bet 7 gives 3 * 3 = 9.
        if (buyInsurance && IsBlackJack(dealerCards))
            WinNumber += BetNumber / 2 * 3;
    }
}
