/// <summary>
/// A zombie enemy driven by a StateMachine&lt;Zombies&gt;, built and ticked the same way as the
/// other state-machine enemies. The constructor seeds the current and previous state with the given
/// state, sets ZombiesStates.GlobalPlayerState as the global state and calls Enter on the starting
/// state. MyUpdate advances the machine and HandleMessage forwards telegrams to it. The range check
/// reads attack_range from EnemyZombiesLoader by this enemy's AI data ID. GetBestZombiesRange picks
/// approach range, maximum distance and update interval from the count of remaining enemies of its
/// model type.
/// </summary>
public class Zombies : PlayerBase
{
	#region variable
	StateMachine<Zombies> m_pStateMachine;
	#endregion

	#region 状态
	public ZombiesStates.DieStates m_sCurrentDieStates;
	public ZombiesStates.BeHitStates m_sCurBeHitStates;
	public ZombiesStates.EnemyGenerateStates m_sCurEnemyGenerateStates;
	public ZombiesStates.AttackStates m_sCurAttackStates;
	#endregion

	#region 各种动画
	public AnimationType dieAnimation;
	public AnimationType beHitAnimation;
	#endregion

	#region 寻路
	public UnityEngine.Vector3 destination;
	public float bestRange;
	public float maxDistance;
	public float bestUpdateTime;
	#endregion

	public Zombies(PlayerBaseType type, Player player, State<Zombies> initState)
		:base(type, player)
	{

		m_pStateMachine = new StateMachine<Zombies>(this);

		m_pStateMachine.SetCurrentState(initState);
		// Seeding the previous state means a revert with no earlier transition lands back on the
		// starting state.
		m_pStateMachine.SetPreviousState(initState);
		m_pStateMachine.SetGlobalState(ZombiesStates.GlobalPlayerState.Instance);
		m_pStateMachine.GetCurrentState().Enter(this);
	}

	public override void MyUpdate( )
	{
		if (m_pStateMachine!=null)
		{
			m_pStateMachine.Update();//需要调用这个方法执行状态
		}
	}

	public override bool HandleMessage(Telegram msg)
	{
		return m_pStateMachine.HandleMessage(msg);
	}

	//--get
	public StateMachine<Zombies> GetFSM()
	{
		return m_pStateMachine;
	}

	public override void RecoverPreviousState()
	{
		m_pStateMachine.RevertToPreviousState();
	}

	public bool IsInAttackRange(UnityEngine.Vector3 playerPos, float offset)
	{
		// Measures from this enemy's own current position.
		return IsInAttackRange(m_dPlayer.GetPosition(), playerPos, offset);
	}
	public bool IsInAttackRange(UnityEngine.Vector3 myPos, UnityEngine.Vector3 playerPos, float offset)
	{
		// The y components are zeroed on the local copies, so only horizontal distance counts.
		// Comparing squared values gives the same result as comparing plain distances.
		playerPos.y = 0;
		myPos.y = 0;
		float tempStopDis = offset + EnemyZombiesLoader.GetZombiesEnemyOriData(this.m_dPlayerBaseData.m_dAIdata.ID).attack_range;
		return tempStopDis * tempStopDis >= (playerPos - myPos).sqrMagnitude;
	}

	public void GetBestZombiesRange()
	{
		// Fewer remaining enemies give smaller ranges and shorter update intervals. Example: 2
		// left gives bestRange 1, maxDistance 1.5 and bestUpdateTime 0.5; 0 or 1 left gives 0, 1
		// and 0.3.
		int curleft = GameCtrl.GetInstance().m_MissionEntity.GetEnemyLeft(this.m_dPlayerBaseData.m_dProperty.modelType);
		bestRange = 2;
		maxDistance = 3;
		bestUpdateTime = 0.8f;


		switch (curleft)
		{
			case 0:
			case 1:
				bestRange = 0;
				maxDistance = 1;
				bestUpdateTime = 0.3f;
				break;

			case 2:
				bestRange = 1;
				maxDistance = 1.5f;
				bestUpdateTime = 0.5f;
				break;

			case 3:
				bestRange = 1.5f;
				maxDistance = 2;
				bestUpdateTime = 0.6f;
				break;

			case 4:
				bestRange = 1.7f;
				maxDistance = 2.5f;
				bestUpdateTime = 0.8f;
				break;

			default:
				bestRange = 2;
				maxDistance = 3;
				bestUpdateTime = 1f;
				break;
		}
	}

}
