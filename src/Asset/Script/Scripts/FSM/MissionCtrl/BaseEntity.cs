/*
 * Each new entity takes the next ID from a static counter and registers itself in a static map,
 * which MessageDispatcher uses to route telegrams. IDs are never reused. After RemoveEntity, a
 * lookup of that ID returns null. Subclasses override HandleMessage; the base version handles
 * nothing.
 */
using System.Collections.Generic;

// 实体基类: 每个实体有唯一ID, 通过ID接收消息
public class BaseEntity
{
    private static int s_iNextID = 0;
    private static Dictionary<int, BaseEntity> s_dEntities = new Dictionary<int, BaseEntity>();

    private int m_iID;

    public BaseEntity()
    {
        m_iID = s_iNextID++;
        s_dEntities[m_iID] = this;
    }

    public int ID()
    {
        return m_iID;
    }

    public virtual bool HandleMessage(Telegram msg)
    {
        return false;
    }

    public static BaseEntity GetEntityFromID(int id)
    {
        BaseEntity entity = null;
        s_dEntities.TryGetValue(id, out entity);
        return entity;
    }

    public static void RemoveEntity(BaseEntity entity)
    {
        s_dEntities.Remove(entity.m_iID);
    }
}
