using UnityEngine;
using Xunit;

public class FightTests
{
	[Fact]
	public void StartLeadsToTheFightWhereShotsSpendBulletsAndReloadRefills()
	{
		Game.StartFight();
		Assert.Equal("NoviceVillage", Application.loadedLevelName);
		Assert.True(Game.Shown<UI_PlayingUI>());

		Game.Press("uiJoystick", true);
		Game.Drag("uiJoystick", 0, 80);
		EngineRuntime.Run(4f);
		Game.Press("uiJoystick", false);
		EngineRuntime.Run(1f);
		Game.Press("buttonShoot", true);
		EngineRuntime.Run(1f);
		Game.Press("buttonShoot", false);
		EngineRuntime.Run(1f);
		Assert.Equal("4/30", Game.Text("uiBulletCtrl/labelBullets"));

		Game.Tap("buttonBulletsReload");
		EngineRuntime.Run(3f);
		Assert.Equal("6/28", Game.Text("uiBulletCtrl/labelBullets"));
	}
}
