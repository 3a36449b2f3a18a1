/*
 * Drives the main menu through the same Game and EngineRuntime helpers. The tests cover the music
 * switch and the save on exit, the daily bonus, the credits and warning windows, and the scene
 * download dialog. Game.Boot returns the data directory, and booting again with that directory
 * reloads what was saved, as the prefs file checks rely on.
 */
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
		// The switch's sprite changes along with the saved flag.
		Assert.Equal("BT_guanBiNiu", MonoInstance<UI_Setting>.instance.spriteMusic.spriteName);

		Game.Tap("UI_Setting/buttonBack");
		Game.Tap("buttonMoreGame");
		Game.Tap("buttonYes");
		Assert.True(EngineRuntime.QuitRequested);
		// The first file in the data directory holds the prefs as JSON, with music stored as 0.
		Assert.Contains("\"IsMusicOn_Name\":0", File.ReadAllText(Directory.GetFiles(data)[0]));
	}

	[Fact]
	public void TheDailyBonusIsGrantedOnceAServerDay()
	{
		string data = Game.Boot();
		// A reward day of -1 never equals the server day, so the bonus counts as unclaimed.
		GameDataSave.DailuBonusRewardDay = -1;
		int gold = GameDataSave.Gold;
		UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_SevenDaily_Show, UIWindows.MainMenu);
		EngineRuntime.Run(1f);
		Game.Tap("UI_SevenDaily/buttonGet");
		Assert.True(GameDataSave.Gold > gold);
		// The claim stores the server day, which hides the Get button until the next day.
		Assert.Equal(MathfVec.GetServeDayTime(), GameDataSave.DailuBonusRewardDay);
		Assert.False(MonoInstance<UI_SevenDaily>.instance.buttonGet.gameObject.activeInHierarchy);
		// A later day's claim, the week's seventh: all seven days show claimed.
		Game.Tap("UI_SevenDaily/buttonBack");
		GameDataSave.DailuBonusHasRewardDays = 6;
		GameDataSave.DailuBonusRewardDay = -1;
		UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_SevenDaily_Show, UIWindows.MainMenu);
		EngineRuntime.Run(1f);
		Game.Tap("UI_SevenDaily/buttonGet");
		// Splitting on the claimed marker yields one more piece than there are markers, so
		// subtracting 1 counts claimed days: 6 earlier plus this one.
		Assert.Equal(7, Game.Text("UI_SevenDaily/labelDays").Split("已领取").Length - 1);
		// Its knife is kept as the day is, with no other save at the menu.
		Game.Boot(data);
		Assert.True(KnifeLoader.GetKnifeRealtimeData(1).own);
	}

	[Fact]
	public void CreditsRateAndWarningAreShownByMessageAndClosedByBackOrEscape()
	{
		Game.Boot();
		var ui = UI_Manage.GetInstance();
		// Settings' hidden Credit button: credits end with the scroll or Back, back to the main menu.
		foreach (bool back in new[] { false, true })
		{
			ui.HandleMessage(UI_Manage_Message.UMM_Setting_Hide, null);
			ui.HandleMessage(UI_Manage_Message.UMM_MainMenu_Hide, null);
			ui.HandleMessage(UI_Manage_Message.UMM_Credits_Show, UIWindows.UISetting);
			EngineRuntime.Run(0.5f);
			Assert.StartsWith("结束了吗？", Game.Text("UI_Credits/L_MissionDescribe"));
			if (back) Game.Tap("UI_Credits/buttonBack"); else EngineRuntime.Run(6f); // the words scrolled to their end
			Assert.False(Game.Shown<UI_Credits>());
			Assert.True(Game.Shown<UI_MainMenu>());
		}
		// The rate window's creator shows nothing (its Show is empty in the game).
		ui.HandleMessage(UI_Manage_Message.UMM_Rate_Show, null);
		EngineRuntime.Run(1f);
		Assert.False(Game.Shown<UI_Rate>() || GameDataSave.ShowedRate);
		ui.HandleMessage(UI_Manage_Message.UMM_Warnning_Show, null);
		EngineRuntime.Run(1f);
		// The warning pauses time; Escape must close it and restore a scale of 1.
		Assert.Equal(0f, Time.timeScale);
		EngineRuntime.KeyDown(KeyCode.Escape);
		EngineRuntime.Run(1f);
		Assert.False(Game.Shown<UI_Warnning>());
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void StartInTheMineDownloadsItsScenesFirst()
	{
		string data = Path.Combine(Path.GetTempPath(), "cowboy-test-" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(data);
		// A fresh directory holds prefs with the tutorial played and the saved scene ID that the
		// end of the test expects to load as the Mine.
		File.WriteAllText(Path.Combine(data, "PlayerPrefs.json"), "{\"ints\":{\"HasPlayedTutorial_Name\":1,\"CurrentSceneID_Name\":6}}");
		Game.Boot(data);
		Game.CloseDailyWindows();
		Game.Tap("buttonStart");
		Assert.Equal("0MB", Game.Text("UI_Downloading/lCurSize"));
		UI_Downloading dialog = MonoInstance<UI_Downloading>.instance; // Download, then Cancel before the download's next frame: it stops
		// Both handlers are invoked in the same frame, so Cancel lands before the download
		// advances and nothing finishes.
		UIEventListener.Get(dialog.buttonDownload.gameObject).onClick(dialog.buttonDownload.gameObject);
		UIEventListener.Get(dialog.buttonCancel.gameObject).onClick(dialog.buttonCancel.gameObject);
		EngineRuntime.Run(1f);
		Assert.False(GameSceneDownload.GetDownloadingFinished());
		Game.Tap("UI_Downloading/buttonDownload");
		// The second, uninterrupted download shows its full size. Entering closes the dialog and
		// stores scene version 1.
		Assert.Equal("2.3MB", Game.Text("UI_Downloading/lCurSize"));
		Game.Tap("UI_Downloading/buttonEnter");
		Assert.False(Game.Shown<UI_Downloading>());
		Assert.Equal(1, PlayerPrefs.GetInt("AssetBundleSceneVersion_Name"));
		Game.Tap("buttonStart");
		EngineRuntime.Run(10f);
		Assert.Equal("Mine", Application.loadedLevelName);
		Game.CloseDailyWindows();
	}
}
