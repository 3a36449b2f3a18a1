/*
 * Checks that gold and a bought gun survive a reboot from the same data directory, and that gun
 * tables are keyed by ID.
 */
using UnityEngine;
using Xunit;

public class SaveTests
{
	[Fact]
	public void GoldSpentAndAGunBoughtAreReadBackAtTheNextStart()
	{
		string data = Game.Boot();
		GameDataSave.AddGold(500);
		int gold = GameDataSave.Gold - 120;
		GameDataSave.AddGold(-120);
		GunLoader.GetGunRealtimeData(11).own = true;
		GameDataSave.SaveDatas();

		// Zeroing these in memory first means only the saved file can restore them.
		GameDataSave.Gold = 0;
		GunLoader.GetGunRealtimeData(11).own = false;
		Game.Boot(data);
		Assert.Equal(gold, GameDataSave.Gold);
		Assert.True(GunLoader.GetGunRealtimeData(11).own);
	}

	[Fact]
	public void TablesAreLookedUpByIdAndAGunsLevelsFollowIt()
	{
		Game.Boot();
		Assert.Contains(121, GunLoader.GetGunKindIDs());
		Assert.Equal(13, GunLoader.GetOwnedGunLevelData(11, 2).ID);
		// An unknown ID throws instead of returning a default.
		Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => GunLoader.GetGunOriData(9999));
	}
}
