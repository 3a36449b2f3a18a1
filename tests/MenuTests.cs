using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SettingsSwitchMusicOffAndExitYesSavesIt()
	{
		string data = Game.Boot();
		Game.Tap("buttonSetting");
		Game.Tap("buttonMusic");
		Assert.False(GameDataSave.IsMusicOn);
		Assert.Equal("BT_guanBiNiu", MonoInstance<UI_Setting>.instance.spriteMusic.spriteName);

		Game.Tap("UI_Setting/buttonBack");
		Game.Tap("buttonMoreGame");
		Game.Tap("buttonYes");
		Assert.True(EngineRuntime.QuitRequested);
		Assert.Contains("\"IsMusicOn_Name\":0", File.ReadAllText(Directory.GetFiles(data)[0]));
	}

	[Fact]
	public void TheDailyBonusIsGrantedOnceAServerDay()
	{
		Game.Boot();
		GameDataSave.DailuBonusRewardDay = -1;
		int gold = GameDataSave.Gold;
		UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_SevenDaily_Show, UIWindows.MainMenu);
		EngineRuntime.Run(1f);
		Game.Tap("UI_SevenDaily/buttonGet");
		Assert.True(GameDataSave.Gold > gold);
		Assert.Equal(MathfVec.GetServeDayTime(), GameDataSave.DailuBonusRewardDay);
		Assert.False(MonoInstance<UI_SevenDaily>.instance.buttonGet.gameObject.activeInHierarchy);
	}
}
