/*
 * Polls the player's position every frame and collects once the flat distance is within radius;
 * destroying the GameObject stops any further polling.
 */
using UnityEngine;

// 可收集的箱子/酒瓶, 记录收集物ID; 主角走到旁边就收集: 记下已收集 (不再出现), 加一瓶威士忌, 瓶子消失
public class ColliderCollectable : MonoBehaviour
{
	public int ID = -1;
	public float radius = 2f;

	void Update()
	{
		GameCtrl gameCtrl = GameCtrl.GetInstance();
		if (gameCtrl == null || gameCtrl.m_pCtrlPlayer == null)
			return;
		Vector3 offset = gameCtrl.m_pCtrlPlayer.GetPosition() - transform.position;
		// Height is ignored, e.g. offset (1, 5, 1) measures about 1.41.
		offset.y = 0;
		if (offset.magnitude > radius)
			return;
		CollectableLoader.GetCollectableRealtimeData(ID).destroy = true;
		MissionCtrl.AddPlayerGoods(DropGoodsType.WHISKY, 1);
		Destroy(gameObject);
	}
}
