using UnityEngine;
using Xunit;

public class BillingTests
{
	[Fact]
	public void APurchaseEndsUnpaidUntilItsPaymentIsReported()
	{
		Game.Boot();
		int gold = GameDataSave.Gold;
		BillingManager.instance.callBilling(0);
		EngineRuntime.Run(1f);
		Assert.Equal(gold, GameDataSave.Gold);

		BillingManager.instance.onPurcaseSuccess("cowboy_gold_1");
		Assert.Equal(gold + 5000, GameDataSave.Gold);
		Assert.Equal(gold + 5000, PlayerPrefs.GetInt("Gold_Name", 0));
	}
}
