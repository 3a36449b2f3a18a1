// 小地图上的图标种类
public enum MiniMapHintsType
{
	/// <summary>
	/// ArrivePos is 0; the last member, TwentyOne, is 9.
	/// </summary>
	ArrivePos,
	EnemyPos,
	DropItem,
	MissionMainPos,
	MissionBranchPos,
	ShootPractice,
	QuickDraw,
	RideHorse,
	Dart,
	TwentyOne
}
