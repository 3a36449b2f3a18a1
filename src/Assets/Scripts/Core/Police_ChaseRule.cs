// 警察的追捕规则
public class Police_ChaseRule
{
	public int ID;
	/// <summary>
	/// In PlayerBase.MyUpdate, Idle turns to Attack below this; Attack goes back to Idle above
	/// giveUpDistance.
	/// </summary>
	public float chaseDistance;
	public float giveUpDistance;
}
