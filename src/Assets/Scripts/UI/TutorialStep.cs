// 新手引导的提示步骤（UI_Tutorial 显示的文字）
public enum TutorialStep
{
	/// <summary>
	/// Null is 0; FinishedAll, the last member, is 11.
	/// </summary>
	Null,
	MainMenuStart,
	MapItem0_Expand,
	MapItem1_Expand,
	MapItem2_Expand,
	MapItem3_Expand,
	MapItem4_Expand,
	UpgradWeapon,
	ClickSideMission,
	MissionFailedCloseGiveUp,
	MissionFailedBuyWeapon,
	FinishedAll
}
