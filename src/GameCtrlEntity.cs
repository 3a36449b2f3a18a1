/*
 * Runs the game-control logic as a finite state machine that belongs to a GameCtrlEntity.
 * GameCtrlEntityData holds that machine, four time regulators, the current sub-state for each game
 * mode, and a few tutorial and shooting flags. The entity's constructor builds the machine with a
 * global state and InitialState. MyUpdate ticks the machine, and HandleMessage passes telegrams to
 * it, so the machine must exist before either is called.
 */
using UnityEngine;



public class GameCtrlEntityData
{	
	public StateMachine<GameCtrlEntity>				m_pStateMachine;			// 状态机
	
	public FlexibleTimeRegulator					m_tTimeRegulator;
	public FlexibleTimeRegulator					m_tTimeRegulator2;
	public FlexibleRealTimeRegulator				m_tRealTimeRegulator;
	public FlexibleTimeRegulatorFirstTime			m_tTimeFirstRegulator;
	
	public GameCtrlStates.ReplayMissionStates		m_sCurReplayState;			// 当前状态
	public GameCtrlStates.SPstates					m_sCurSpState;				// 当前状态
	public GameCtrlStates.QDstates					m_sCurQdState;				// 当前状态
	public GameCtrlStates.HRstates					m_sCurHrState;				// 当前状态
	public GameCtrlStates.Dartstates				m_sCurDartState;			// 当前状态
	public GameCtrlStates.TwentyOnestates			m_sCurToState;				// 当前状态
	public GameCtrlStates.TutorialStates			m_sCurTutorialState;		// 当前状态
	public GameCtrlStates.GameFinishStates			m_sCurFinishState;			// 当前状态
	
	public Vector3 Destination;
	
	public bool SaveFlurryBulletFirstShoot;
	
	public bool tutorialHasPressHorseSprint;
	public bool tutorialHasShowHorseSprint;
	
	/// <summary>
	/// Only the regulators are created here; m_pStateMachine stays null until GameCtrlEntity's
	/// constructor assigns it, because the machine needs the owning entity.
	/// </summary>
	public GameCtrlEntityData()
	{
		m_tTimeRegulator 		= new FlexibleTimeRegulator();
		m_tTimeRegulator2		= new FlexibleTimeRegulator();
		m_tRealTimeRegulator	= new FlexibleRealTimeRegulator();
		m_tTimeFirstRegulator	= new FlexibleTimeRegulatorFirstTime();
	}
}

public class GameCtrlEntity : BaseEntity 
{	
	public GameCtrlEntityData				m_dGCEdata;
	
	public GameCtrl							gameCtrl;
	
	public GameCtrlEntity(GameCtrl _gameCtrl)
	{
		m_dGCEdata = new GameCtrlEntityData();
		
		gameCtrl = _gameCtrl;
		
		// The machine is handed this entity as its owner; the global state is set before
		// InitialState so both are in place before the first Update or message.
		m_dGCEdata.m_pStateMachine = new StateMachine<GameCtrlEntity>(this);
		m_dGCEdata.m_pStateMachine.SetGlobalState(GameCtrlStates.GlobalPlayerState.Instance);
		m_dGCEdata.m_pStateMachine.SetCurrentState(GameCtrlStates.InitialState.Instance);
	}
	
	public void MyUpdate()
	{		
		// The null check keeps an update tick from throwing if the machine was cleared.
		if(m_dGCEdata.m_pStateMachine != null)
		{
			m_dGCEdata.m_pStateMachine.Update();
		}	
	}
	/// <summary>
	/// The result is whatever the state machine reports for the telegram, passed straight back to
	/// the caller.
	/// </summary>
	public override bool HandleMessage(Telegram msg)
	{
		return m_dGCEdata.m_pStateMachine.HandleMessage(msg);
	}
	
	public StateMachine<GameCtrlEntity> GetFSM()
	{
		return m_dGCEdata.m_pStateMachine;
	}	
}
