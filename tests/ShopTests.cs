using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
	/// <summary>
	/// Looks up the clothes kind ID by display name, and throws if no clothes carry that name.
	/// </summary>
	static int Clothes(string name)
	{
		return ClothesLoader.GetClothesKindIDs().First(id => ClothesLoader.GetClothesOriDataID(id).name == name);
	}

	[Fact]
	public void ClothesAreBoughtWithGoldAndRefusedWithoutEnough()
	{
		Game.Boot();
		// Adds the difference from the current balance, so gold ends at exactly 2000.
		GameDataSave.AddGold(2000 - GameDataSave.Gold);
		Game.Tap("buttonStore");

		Game.Tap("uiGrid/ShopItemPrefab(Clone)#4/buttonBuy");
		// A gold balance of 500 means the fourth shop item cost 1500.
		Assert.Equal(500, GameDataSave.Gold);
		Assert.True(ClothesLoader.GetClothesRealtimeData(Clothes("警长帽")).own);

		Game.Tap("uiGrid/ShopItemPrefab(Clone)#5/buttonBuy");
		// Gold is unchanged, so the fifth item's price exceeds the 500 left.
		Assert.Equal(500, GameDataSave.Gold);
		Assert.False(ClothesLoader.GetClothesRealtimeData(Clothes("警长马甲")).own);
		Assert.Equal("金币不足!", UI_Manage.GetInstance().uiCommon.uiWordHints.GetComponentInChildren<UILabel>().text);
	}
}
