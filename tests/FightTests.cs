using UnityEngine;
using Xunit;

public class FightTests
{
	static string Bullets()
	{
		return EngineRuntime.FindByPath("uiBulletCtrl/labelBullets").GetComponent<UILabel>().text;
	}

	[Fact]
	public void StartLeadsToTheFightWhereShotsSpendBulletsAndReloadRefills()
	{
		Game.Boot();
		Game.Tap("buttonStart");
		EngineRuntime.Run(10f);
		Assert.Equal("NoviceVillage", Application.loadedLevelName);
		Assert.True(Game.Shown<UI_PlayingUI>());

		Program.Touch("uiJoystick", "OnPress", true);
		Program.Touch("uiJoystick", "OnDrag", new Vector2(0, 80));
		EngineRuntime.Run(4f);
		Program.Touch("uiJoystick", "OnPress", false);
		EngineRuntime.Run(1f);
		Program.Touch("buttonShoot", "OnPress", true);
		EngineRuntime.Run(1f);
		Program.Touch("buttonShoot", "OnPress", false);
		EngineRuntime.Run(1f);
		Assert.Equal("4/30", Bullets());

		Game.Tap("buttonBulletsReload");
		EngineRuntime.Run(3f);
		Assert.Equal("6/28", Bullets());
	}
}
