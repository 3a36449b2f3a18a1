using UnityEngine;

// 敌人AI开关: 显示时参与AI更新
public class ComAICtrl : MonoBehaviour
{
	void OnEnable()
	{
		Player player = GetComponentInParent<Player>();
		if (player != null && player.m_player != null)
			GameCtrl.GetInstance().m_pEnemyFactory.RegisterPlayerBase(player.m_player);
	}
}
