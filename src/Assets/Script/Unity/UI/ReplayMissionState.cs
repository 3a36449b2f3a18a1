//任务列表当前显示的页
public enum ReplayMissionState
{
	/// <summary>
	/// First member, so an unassigned value of this type reads Null.
	/// </summary>
	Null,
	ShowingMainMission,
	ShowingSideMission,
	ShowingDailyMission,
}
