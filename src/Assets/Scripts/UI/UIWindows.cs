// 调用者窗口（谁打开了当前界面）
public enum UIWindows
{
	/// <summary>
	/// MainMenu is 0; UI_Achievement refreshes the main menu on Hide only when this window was the
	/// caller.
	/// </summary>
	MainMenu,
	PlayingUI,
	Pause,
	Shop,
	UISetting,
	UIMap,
	UIDieRecover,
	ReplayMission,
	MissionRelateUI,
	MissionRelateUI_MissionFailed,
	ShootPracticeUI,
	QuickDrawUI,
	HorseRideUI,
	DartUI,
	TwentyOneUI
}
