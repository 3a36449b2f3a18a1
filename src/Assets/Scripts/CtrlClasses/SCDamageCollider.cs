/*
 * init re-parents this object under the character, raises it by the config's legHeight, and makes
 * the BoxCollider from MyTools.CheckAndAddCom a trigger. m_charactor and its config must be set
 * before init is called.
 */
using UnityEngine;

// 人物的伤害碰撞体, 按腿高放在身体中间
public class SCDamageCollider : MonoBehaviour
{
	public SCCharactor m_charactor { get; set; }
	public CTManager m_ctManager { get; set; }
	public SCCombatManager.DamageTarget damageTarget;

	public void init(SCCombatManager.DamageTarget target)
	{
		damageTarget = target;
		transform.parent = m_charactor.transform;
		transform.localPosition = new Vector3(0, m_charactor.config.legHeight, 0);
		MyTools.CheckAndAddCom<BoxCollider>(gameObject).isTrigger = true;
	}
}
