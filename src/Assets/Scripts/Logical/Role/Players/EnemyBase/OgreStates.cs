/*
 * Singleton states drive an Ogre's state machine. The global state turns incoming messages into
 * transitions and ignores all of them once the ogre is dead. In the generate state the ogre waits
 * idle. In chase it steers toward a spot near the player, in attack it strikes on a timer, and on
 * a hit it pauses half a second and then chases again. The die state ends the chain. All states
 * share the owner's m_fStateTimer, so every state that counts it resets it in Enter first.
 */
using UnityEngine;

// Ogre 的状态: 生成 -> 追击 -> 攻击, 受击, 死亡
public class OgreStates
{
	public enum EnemyGenerateStates { Generating, Finish }
	public enum AttackStates { Chase, Attack }
	public enum BeHitStates { Start, Finish }
	public enum DieStates { Start, Finish }

	public class GlobalPlayerState : State<Ogre>
	{
		public static readonly GlobalPlayerState Instance = new GlobalPlayerState();

		public override bool OnMessage(Ogre owner, Telegram msg)
		{
			if (owner.IsDead())
				return false;
			switch (msg.Msg)
			{
			case FSMMessageType.ModelGenerate:
			case FSMMessageType.WalkRondom:
			case FSMMessageType.RideAttack:
				owner.GetFSM().ChangeState(ChaseState.Instance);
				return true;
			case FSMMessageType.Idle:
			case FSMMessageType.InitState:
				owner.GetFSM().ChangeState(GenerateState.Instance);
				return true;
			case FSMMessageType.BeHurt:
				// Damage is applied before the next state is picked, so IsDead already reflects
				// this hit; ExtraInfo must hold a boxed float or the unboxing cast throws.
				owner.BeHurt((float)msg.ExtraInfo);
				// The cast gives both branches of the conditional the same State<Ogre> type.
				owner.GetFSM().ChangeState(owner.IsDead() ? (State<Ogre>)DieState.Instance : BeHitState.Instance);
				return true;
			}
			return false;
		}
	}

	// 刚生成, 原地等待
	public class GenerateState : State<Ogre>
	{
		public static readonly GenerateState Instance = new GenerateState();

		public override void Enter(Ogre owner)
		{
			owner.m_sCurEnemyGenerateStates = EnemyGenerateStates.Generating;
			owner.m_dPlayer.PlayIdle();
		}

		public override void Exit(Ogre owner)
		{
			// Exit marks generation finished whichever state comes next.
			owner.m_sCurEnemyGenerateStates = EnemyGenerateStates.Finish;
		}
	}

	// 按剩余数量决定包围距离, 追向主角
	public class ChaseState : State<Ogre>
	{
		public static readonly ChaseState Instance = new ChaseState();

		public override void Enter(Ogre owner)
		{
			owner.m_sCurAttackStates = AttackStates.Chase;
			// The range is chosen once on entry; the destination starts on the player itself until
			// the first timer refresh.
			owner.GetBestOgreRange();
			owner.destination = GameCtrl.GetInstance().m_pCtrlPlayer.GetPosition();
			owner.m_fStateTimer = 0;
		}

		public override void Execute(Ogre owner)
		{
			Vector3 playerPos = GameCtrl.GetInstance().m_pCtrlPlayer.GetPosition();
			owner.m_fStateTimer += Time.deltaTime;
			if (owner.m_fStateTimer >= owner.bestUpdateTime)
			{
				owner.m_fStateTimer = 0;
				// The offset runs from player to ogre with height removed, so the target sits
				// bestRange away on the ogre's side: player at origin, ogre at (6,2,8), bestRange
				// 5 gives (3,0,4); an ogre exactly on the player gets a zero offset and targets
				// the player.
				Vector3 dir = (owner.m_dPlayer.GetPosition() - playerPos);
				dir.y = 0;
				owner.destination = playerPos + dir.normalized * owner.bestRange;
			}
			owner.m_dPlayer.MoveTowards(owner.destination, 0.1f, true);
			// Chase passes 0 as IsInAttackRange's second argument, while AttackState passes
			// maxDistance when deciding to return to chase.
			if (owner.IsInAttackRange(playerPos, 0))
				owner.GetFSM().ChangeState(AttackState.Instance);
		}
	}

	// 在攻击距离内, 每隔 attackWaitTime 攻击一次
	public class AttackState : State<Ogre>
	{
		public static readonly AttackState Instance = new AttackState();

		public override void Enter(Ogre owner)
		{
			owner.m_sCurAttackStates = AttackStates.Attack;
			owner.m_fStateTimer = 0;
		}

		public override void Execute(Ogre owner)
		{
			// The range check comes before the timer, so an ogre that has left range starts no
			// attack this frame.
			if (!owner.IsInAttackRange(GameCtrl.GetInstance().m_pCtrlPlayer.GetPosition(), owner.maxDistance))
			{
				owner.GetFSM().ChangeState(ChaseState.Instance);
				return;
			}
			owner.m_fStateTimer += Time.deltaTime;
			// Enter zeroes the timer, so with a 1.5 s wait, attacks come at 1.5, 3.0 and 4.5 s
			// while the player stays in range.
			if (owner.m_fStateTimer >= owner.m_dPlayerBaseData.m_dAIdata.attackWaitTime)
			{
				owner.m_fStateTimer = 0;
				// The attack animation plays every cycle, but damage is dealt only when canAttack
				// is set.
				owner.m_dPlayer.animationCtrl.Play("attack", 1, 0.1f, false);
				if (owner.m_dPlayerBaseData.m_dAIdata.canAttack)
					owner.AttackMyPlayer(owner.m_dPlayerBaseData.m_dAIdata.attack);
			}
		}
	}

	// 受击硬直, 结束后继续追击
	public class BeHitState : State<Ogre>
	{
		public static readonly BeHitState Instance = new BeHitState();

		public override void Enter(Ogre owner)
		{
			owner.m_sCurBeHitStates = BeHitStates.Start;
			owner.beHitAnimation = AnimationType.beHit;
			owner.m_dPlayer.animationCtrl.PlayAnimation(1, owner.beHitAnimation, false);
			owner.m_fStateTimer = 0;
		}

		public override void Execute(Ogre owner)
		{
			owner.m_fStateTimer += Time.deltaTime;
			// After 0.5 s of frame time the ogre goes back to ChaseState, whose Enter picks a
			// fresh range and resets the timer.
			if (owner.m_fStateTimer >= 0.5f)
			{
				owner.m_sCurBeHitStates = BeHitStates.Finish;
				owner.GetFSM().ChangeState(ChaseState.Instance);
			}
		}
	}

	// 死亡 (扣血时已处理掉落与任务计数)
	public class DieState : State<Ogre>
	{
		public static readonly DieState Instance = new DieState();

		public override void Enter(Ogre owner)
		{
			// This state overrides only Enter and marks dying finished at once.
			owner.m_sCurrentDieStates = DieStates.Finish;
		}
	}
}
