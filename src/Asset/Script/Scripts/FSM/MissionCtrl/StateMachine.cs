// 有限状态机: 全局状态 + 当前状态 + 上一状态
public class StateMachine<T>
{
    private T m_pOwner;
    private State<T> m_pCurrentState;
    private State<T> m_pPreviousState;
    private State<T> m_pGlobalState;

    public StateMachine(T owner)
    {
        m_pOwner = owner;
    }

    /// <summary>
    /// Setters only swap references. Unlike ChangeState, they run no Enter or Exit.
    /// </summary>
    public void SetCurrentState(State<T> s) { m_pCurrentState = s; }
    public void SetGlobalState(State<T> s) { m_pGlobalState = s; }
    public void SetPreviousState(State<T> s) { m_pPreviousState = s; }
    public State<T> GetCurrentState() { return m_pCurrentState; }
    public State<T> GetPreviousState() { return m_pPreviousState; }
    public State<T> GetGlobalState() { return m_pGlobalState; }

    public void Update()
    {
        // Each Update runs the global state's Execute before the current state's.
        if (m_pGlobalState != null) m_pGlobalState.Execute(m_pOwner);
        if (m_pCurrentState != null) m_pCurrentState.Execute(m_pOwner);
    }

    // 当前状态先处理, 处理不了交给全局状态
    public bool HandleMessage(Telegram msg)
    {
        if (m_pCurrentState != null && m_pCurrentState.OnMessage(m_pOwner, msg)) return true;
        return m_pGlobalState != null && m_pGlobalState.OnMessage(m_pOwner, msg);
    }

    public void ChangeState(State<T> newState)
    {
        // The outgoing state is recorded before its Exit runs. newState must not be null, because
        // its Enter is called unconditionally.
        m_pPreviousState = m_pCurrentState;
        if (m_pCurrentState != null) m_pCurrentState.Exit(m_pOwner);
        m_pCurrentState = newState;
        m_pCurrentState.Enter(m_pOwner);
    }

    public void RevertToPreviousState()
    {
        // ChangeState records the state being left, so two calls in a row return to where it
        // started.
        if (m_pPreviousState != null) ChangeState(m_pPreviousState);
    }

    public bool IsInState(State<T> s)
    {
        // Compares references. MissionStates keeps one shared instance per state, which makes this
        // work.
        return m_pCurrentState == s;
    }
}
