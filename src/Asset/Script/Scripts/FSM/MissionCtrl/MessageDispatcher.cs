/*
 * A single static instance routes telegrams to entities by ID. Immediate ones are handled inside
 * the call, and delayed ones wait in a list until DispatchDelayedMessages finds their frame
 * reached.
 */
using System.Collections.Generic;
using UnityEngine;

// 消息分发: delay <= 0 立即送达, 否则在 delay 帧之后送达
public class MessageDispatcher
{
    private static MessageDispatcher instance = new MessageDispatcher();
    public static MessageDispatcher Instance { get { return instance; } }

    private List<Telegram> m_lDelayed = new List<Telegram>();

    public void DispatchMsg(int delay, int receiver, FSMMessageType msg)
    {
        DispatchMsg(delay, receiver, msg, null);
    }

    public void DispatchMsg(int delay, int receiver, FSMMessageType msg, object extraInfo)
    {
        if (delay <= 0)
        {
            Discharge(new Telegram(receiver, msg, extraInfo, Time.frameCount));
            return;
        }
        // Delay counts frames. Delay 2 sent at frame 100 is due at frame 102 and goes out on the
        // first DispatchDelayedMessages call at or after it.
        m_lDelayed.Add(new Telegram(receiver, msg, extraInfo, Time.frameCount + delay));
    }

    // 每帧调用, 送出到期的消息
    public void DispatchDelayedMessages()
    {
        for (int i = 0; i < m_lDelayed.Count; )
        {
            Telegram t = m_lDelayed[i];
            if (t.DispatchFrame <= Time.frameCount)
            {
                // The telegram is removed before delivery, and i is not advanced because the next
                // item moves into slot i.
                m_lDelayed.RemoveAt(i);
                Discharge(t);
            }
            else
            {
                i++;
            }
        }
    }

    private void Discharge(Telegram t)
    {
        BaseEntity receiver = BaseEntity.GetEntityFromID(t.Receiver);
        // Telegrams for an unknown or removed ID are dropped without notice.
        if (receiver != null)
            receiver.HandleMessage(t);
    }
}
