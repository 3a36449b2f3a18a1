using UnityEngine;

// 敌人AI开关: 显示时参与AI更新
public class ComAICtrl : MonoBehaviour
{
	void OnEnable()
	{
		Player player = GetComponentInParent<Player>();
		if (player == null || player.m_player == null)
			return;
		GameCtrl.GetInstance().m_pEnemyFactory.RegisterPlayerBase(player.m_player);
		// 杀敌阶段刷出的任务敌人算进任务
		MissionEntity mission = GameCtrl.GetInstance().m_MissionEntity;
		if (mission.GetFSM().IsInState(MissionStates.KillEnemyState.Instance) && player.m_dAIConfigData != null && player.m_dAIConfigData.missionSpawnType == MissionSpawnType.RequiredMission && !mission.ContainEnemy(player.m_player))
			mission.AddEnemy(player.m_player);
	}
}
