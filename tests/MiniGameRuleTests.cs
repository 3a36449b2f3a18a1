using UnityEngine;
using Xunit;

public class MiniGameRuleTests
{
	[Fact]
	public void DartsScoreTheBullsRingsAndMissesAndPayMoreForFewerRounds()
	{
		Assert.Equal(50, DartCtrl.GetScore(Vector2.zero));
		Assert.Equal(25, DartCtrl.GetScore(new Vector2(0, 0.06f)));
		Assert.Equal(60, DartCtrl.GetScore(new Vector2(0, 0.6f)));
		Assert.Equal(40, DartCtrl.GetScore(new Vector2(0, 0.97f)));
		Assert.Equal(0, DartCtrl.GetScore(new Vector2(0, 1.2f)));

		DartCtrl.InitDart(100, 1);
		DartCtrl.Calculate();
		Assert.Equal(300, DartCtrl.winNumber);
		DartCtrl.GiveUp = true;
		DartCtrl.Calculate();
		Assert.Equal(0, DartCtrl.winNumber);
	}

	[Fact]
	public void TwentyOneHandsArePaidByTheirResult()
	{
		Game.Boot();
		TwentyOneCtrl.BetNumber = 100;
		for (int round = 0; round < 300; round++)
		{
			TwentyOneCtrl.StartRound();
			int p1 = 0, p2 = 0;
			while (TwentyOneCtrl.GetPlayerPokerPoints(ref p1, ref p2) ? p2 < 17 : p1 < 15)
				TwentyOneCtrl.PlayerHit();
			TwentyOneCtrl.DealerPlay();
			TwentyOneCtrl.Calculate();
			TwentyOneVSresult result = TwentyOneCtrl.GetTwentyOneVSresult();
			TwentyOneCtrl.GetPlayerPokerPoints(ref p1, ref p2);
			if (p1 > 21) Assert.Equal(0, TwentyOneCtrl.WinNumber);
			int expected = result == TwentyOneVSresult.PlayerBlackJack ? 250
				: result == TwentyOneVSresult.PlayerWin || result == TwentyOneVSresult.DealerBust ? 200
				: result == TwentyOneVSresult.NoBodyWin ? 100 : 0;
			Assert.Equal(expected, TwentyOneCtrl.WinNumber);
		}
	}
}
