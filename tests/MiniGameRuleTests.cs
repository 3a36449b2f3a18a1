/*
 * Checks the mini-games' scoring and payout rules by calling the controllers' static methods
 * directly instead of tapping screens. Darts set the bet and player count with InitDart, then step
 * turns with ShootDart and NextTurn. Twenty-one plays many hands with a fixed strategy and
 * recomputes each expected payout from the reported result. Horse ride maps a finish time to a
 * payout. Setting GiveUp makes darts and horse ride pay 0.
 */
using UnityEngine;
using Xunit;

public class MiniGameRuleTests
{
	[Fact]
	public void DartsScoreTheBullsRingsAndMissesAndPayMoreForFewerRounds()
	{
		// Points along one axis: the centre pays 50, 0.06 out pays 25, 0.6 out 60 and 0.97 out 40,
		// while 1.2 out lands off the board for 0.
		Assert.Equal(50, DartCtrl.GetScore(Vector2.zero));
		Assert.Equal(25, DartCtrl.GetScore(new Vector2(0, 0.06f)));
		Assert.Equal(60, DartCtrl.GetScore(new Vector2(0, 0.6f)));
		Assert.Equal(40, DartCtrl.GetScore(new Vector2(0, 0.97f)));
		Assert.Equal(0, DartCtrl.GetScore(new Vector2(0, 1.2f)));

		DartCtrl.InitDart(100, 1);
		DartCtrl.Calculate();
		// With a bet of 100 and one player, this win is three times the bet.
		Assert.Equal(300, DartCtrl.winNumber);
		DartCtrl.GiveUp = true;
		DartCtrl.Calculate();
		Assert.Equal(0, DartCtrl.winNumber);
	}

	// Darts thrown at the screen's centre score 25 or 50: from 26 left any throw busts.
	[Fact]
	public void DartsBustRoundLeavesTheScoreAndTwoPlayersAlternateBeforeTheRoundCounts()
	{
		Game.Boot();
		// ShootDart needs a DartPosCtrl with a board transform in the scene.
		new GameObject("dart").AddComponent<DartPosCtrl>().DartBoard = new GameObject("board").transform;
		Vector2 centre = new Vector2(Screen.width, Screen.height) * 0.5f;
		DartCtrl.InitDart(100, 2);
		DartCtrl.redLeftScore = 26;
		Assert.Equal(DartScoreState.red_Bust_Finish, DartCtrl.ShootDart(centre));
		DartCtrl.NextTurn();
		Assert.Equal(26, DartCtrl.redLeftScore);
		Assert.Equal(TeamColor.Blue, DartCtrl.currentPlayerColor);
		// A bust hands the turn to blue without advancing the round, because blue has not yet
		// thrown in round 1.
		Assert.Equal(1, DartCtrl.currentRound);

		Assert.Equal(DartScoreState.Shooting, DartCtrl.ShootDart(centre));
		Assert.Equal(DartScoreState.Shooting, DartCtrl.ShootDart(centre));
		Assert.Equal(DartScoreState.blue_Round_Finish, DartCtrl.ShootDart(centre));
		int thrown = DartCtrl.GetCurrentTeamSumScore();
		DartCtrl.NextTurn();
		// The start score is 301, so blue's remainder is 301 minus the three throws just summed.
		Assert.Equal(301 - thrown, DartCtrl.blueLeftScore);
		Assert.Equal(TeamColor.Red, DartCtrl.currentPlayerColor);
		Assert.Equal(2, DartCtrl.currentRound);
		Assert.Equal(0, DartCtrl.GetCurrentTeamSumScore());
	}

	[Fact]
	public void TwentyOneHandsArePaidByTheirResult()
	{
		Game.Boot();
		int insured = 0, insuredPushes = 0;
		// && binds before ||, so at least 600 hands are played, then more until an insured push is
		// seen, stopping at 20000.
		for (int round = 0; round < 600 || insuredPushes == 0 && round < 20000; round++) // till both blackjacks have met an insured hand
		{
			// every other hand doubled (the bet doubled by the screen); insurance bought whenever the dealer shows an ace
			int bet = TwentyOneCtrl.BetNumber = round % 2 == 0 ? 100 : 200;
			TwentyOneCtrl.StartRound();
			TwentyOneCtrl.buyInsurance = TwentyOneCtrl.DealerShowsAce();
			int p1 = 0, p2 = 0;
			// an insured dealer's blackjack ends the hand at once
			while (!(TwentyOneCtrl.buyInsurance && TwentyOneCtrl.DealerHasBlackJack()) && (TwentyOneCtrl.GetPlayerPokerPoints(ref p1, ref p2) ? p2 < 17 : p1 < 15))
				TwentyOneCtrl.PlayerHit();
			TwentyOneCtrl.DealerPlay();
			TwentyOneCtrl.Calculate();
			TwentyOneVSresult result = TwentyOneCtrl.GetTwentyOneVSresult();
			TwentyOneCtrl.GetPlayerPokerPoints(ref p1, ref p2);
			// A bust hand must pay 0, whatever result is reported.
			if (p1 > 21) Assert.Equal(0, TwentyOneCtrl.WinNumber);
			if (result == TwentyOneVSresult.DealerBlackJack_BuyedIns) insured++;
			bool insuredPush = result == TwentyOneVSresult.NoBodyWin && TwentyOneCtrl.buyInsurance && TwentyOneCtrl.DealerHasBlackJack();
			if (insuredPush) insuredPushes++;
			// With a bet of 200, a player blackjack expects 500, a win 400, an insured dealer
			// blackjack 300 and a push 200; every product is whole, so the int cast drops nothing.
			float rate = result == TwentyOneVSresult.PlayerBlackJack ? 2.5f
				: result == TwentyOneVSresult.PlayerWin || result == TwentyOneVSresult.DealerBust ? 2
				: result == TwentyOneVSresult.DealerBlackJack_BuyedIns ? 1.5f // the half-bet insurance paid 2 to 1: nothing lost
				: insuredPush ? 2.5f // both blackjacks: the bet back and the insurance paid
				: result == TwentyOneVSresult.NoBodyWin ? 1 : 0;
			Assert.Equal((int)(bet * rate), TwentyOneCtrl.WinNumber);
		}
		Assert.True(insured > 0);
		Assert.True(insuredPushes > 0);
	}

	// NoviceVillage's limits (Configs/game_ride): gold under 60 s, silver under 75, bronze under 90.
	[Fact]
	public void HorseRidePaysByTheMedalItsTimeWins()
	{
		Game.Boot();
		GameSceneCtrl.LoadingScene(GameScenes.NoviceVillage, SceneState.ForFighting);
		HorseRideCtrl.InitHR(100);
		// Each limit is exclusive: 59.9 s still pays 300 on a bet of 100, exactly 60 drops to 200,
		// and 90 pays nothing.
		float[] times = { 59.9f, 60f, 74.9f, 75f, 89.9f, 90f };
		int[] wins = { 300, 200, 200, 150, 150, 0 };
		for (int i = 0; i < times.Length; i++)
		{
			HorseRideCtrl.Calculate(times[i]);
			Assert.Equal(wins[i], HorseRideCtrl.winNumber);
		}
		HorseRideCtrl.GiveUp = true;
		HorseRideCtrl.Calculate(30f);
		Assert.Equal(0, HorseRideCtrl.winNumber);
	}
}
