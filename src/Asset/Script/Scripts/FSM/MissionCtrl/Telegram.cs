// 消息: 接收者, 类型, 附加信息, 发送的帧
public class Telegram
{
    public int Receiver;
    public FSMMessageType Msg;
    /// <summary>
    /// The type depends on Msg, e.g. MiniGameType for Mission_SmallGameWin.
    /// </summary>
    public object ExtraInfo;
    /// <summary>
    /// Frame from which delivery is due.
    /// </summary>
    public int DispatchFrame;

    public Telegram(int receiver, FSMMessageType msg, object extraInfo, int dispatchFrame)
    {
        Receiver = receiver;
        Msg = msg;
        ExtraInfo = extraInfo;
        DispatchFrame = dispatchFrame;
    }
}
