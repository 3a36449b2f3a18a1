/*
 * Each test boots the game, calls BillingManager.callBilling with a product index, then runs a
 * second of frames before reading the saved values and the text on screen.
 */
using UnityEngine;
using Xunit;

public class BillingTests
{
	/// <summary>
	/// Gives the gold shown on the money bar, so the tests check the screen as well as the stored
	/// value.
	/// </summary>
	static string GoldLabel() { return UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.labelGold.text; }

	[Fact]
	public void APurchaseEndsUnpaidUntilItsPaymentIsReported()
	{
		Game.Boot();
		int gold = GameDataSave.Gold;
		BillingManager.instance.callBilling(0);
		// One second is 30 frames at EngineRuntime.FramesPerSecond, which gives the purchase time
		// to finish before the check.
		EngineRuntime.Run(1f);
		Assert.Equal(gold, GameDataSave.Gold);

		Adunion4Unity.paid = true; // the SDK reports the next purchases paid
		BillingManager.instance.callBilling(0);
		EngineRuntime.Run(1f);
		// Product 0 adds 5000 gold, and the same total must appear in the Gold_Name pref and on
		// the label.
		Assert.Equal(gold + 5000, GameDataSave.Gold);
		Assert.Equal(gold + 5000, PlayerPrefs.GetInt("Gold_Name", 0));
		Assert.Equal((gold + 5000).ToString(), GoldLabel());
	}

	[Fact]
	public void ABoughtOfferGivesItsGunOrTradesAnOwnedGunForItsGoldAndGems()
	{
		Game.Boot();
		Adunion4Unity.paid = true;
		int gold = GameDataSave.Gold, gem = GameDataSave.Gem;
		BillingManager.instance.callBilling(13); // offer 2: the rifle (22), or 100 gems
		EngineRuntime.Run(1f);
		Assert.True(GunLoader.GetGunRealtimeData(22).own);
		Assert.Equal(gem, GameDataSave.Gem);
		Assert.True(LimitedOfferLoader.GetLimitedOfferRealtimeData(1).Buyed);

		GunLoader.GetGunRealtimeData(11).own = true; // offer 1's double pistols are owned: 5000 gold instead
		BillingManager.instance.callBilling(12);
		EngineRuntime.Run(1f);
		Assert.Equal(gold + 5000, GameDataSave.Gold);
		Assert.Equal((gold + 5000).ToString(), GoldLabel());
		// Checks that the hint text tells the player about the trade.
		Assert.Equal(MyString.LTOtrade, Game.Text("uiWordHints/labelWords"));
	}
}
