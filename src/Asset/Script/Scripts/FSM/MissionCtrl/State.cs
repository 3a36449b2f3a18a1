// 状态基类: 进入, 每帧执行, 退出, 处理消息
public class State<T>
{
    public virtual void Enter(T owner) { }
    public virtual void Execute(T owner) { }
    public virtual void Exit(T owner) { }
    public virtual bool OnMessage(T owner, Telegram msg) { return false; }
}
