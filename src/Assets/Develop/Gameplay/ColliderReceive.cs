/*
 * Forwards entering and leaving of any trigger that has a ColliderParam to GameCtrl's controlled
 * player. Triggers without one are ignored.
 */
using UnityEngine;

// 挂在主角身上, 接收触发区 (任务人物, 场景出口, 小游戏, 掉落物)
public class ColliderReceive : MonoBehaviour
{
	public Player player { get; set; }

	void OnTriggerEnter(Collider other)
	{
		ColliderParam param = other.GetComponent<ColliderParam>();
		if (param != null)
			GameCtrl.GetInstance().m_pCtrlPlayer.EnterCollider(param);
	}

	void OnTriggerExit(Collider other)
	{
		ColliderParam param = other.GetComponent<ColliderParam>();
		if (param != null)
			GameCtrl.GetInstance().m_pCtrlPlayer.ExitCollider(param);
	}
}
