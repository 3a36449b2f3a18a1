// 人物的移动方式
public static class CommonMoveStates
{
	/// <summary>
	/// In declaration order these are 0, 1 and 2 as integers.
	/// </summary>
	public enum MoveType { Idle, RockCtrl, Follow }
}
