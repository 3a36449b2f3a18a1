/// <summary>
/// The three sub-screens UI_ShootPractice switches between, selected through UISpPara.showWhich.
/// </summary>
public enum ShootPracticeWindows
{
	Ready2Enter,
	Shooting,
	GameOver,
}
