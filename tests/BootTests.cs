/*
 * Boots the game on a fresh data folder and checks that loading ends on the main menu. Escape
 * closes the settings window opened from the menu, and a second Escape on the menu opens the exit
 * window.
 */
using UnityEngine;
using Xunit;

public class BootTests
{
	[Fact]
	public void LoadingEndsOnTheMainMenuWhoseButtonsOpenSettingsAndExit()
	{
		Game.Boot();
		Assert.True(AssetsManager.loaded);
		Assert.True(Game.Shown<UI_MainMenu>());
		Assert.Equal("开始游戏", MonoInstance<UI_MainMenu>.instance.buttonStart.GetComponentInChildren<UILabel>().text);

		Game.Tap("buttonSetting");
		Assert.True(Game.Shown<UI_Setting>());
		EngineRuntime.KeyDown(KeyCode.Escape);
		EngineRuntime.Run(1f);
		Assert.False(Game.Shown<UI_Setting>());

		EngineRuntime.KeyDown(KeyCode.Escape);
		EngineRuntime.Run(1f);
		Assert.True(Game.Shown<UI_Exit>());
	}
}
