/*
 * At Start, acts only for creatures that have an animal row or a required-mission spawn. It
 * creates a blood bar at this transform, fills it with the player's current and maximum blood, and
 * adds a minimap enemy marker when the active mission contains this enemy.
 */
using UnityEngine;

// 敌人头顶的标记（挂在敌人的脖子上）: 血条, 任务敌人在小地图上的位置
public class UI_EnemyHeadBarCtr : MonoBehaviour
{
	void Start()
	{
		// Needs a Player on this object or an ancestor, with its AI config set, or the next lines
		// throw.
		Player player = GetComponentInParent<Player>();
		MonsterAIConfigData config = player.m_dAIConfigData;
		// 镇上的人和警察的血条由它们自己的生成 (GenerateNonTaskPlayer, GenerateEnemy) 给
		if (config.animalOriData == null && config.missionSpawnType != MissionSpawnType.RequiredMission)
			return;
		UI_Manage ui = UI_Manage.GetInstance();
		PlayerBase.PropertyData property = player.m_player.m_dPlayerBaseData.m_dProperty;
		ui.uiPlayingUIBloods.GenerateEnemyBlood(transform);
		ui.uiPlayingUIBloods.SetCurrentBlood(transform, property.m_dCurrentBlood, property.m_dMaxBlood);
		if (GameCtrl.GetInstance().m_MissionEntity.ContainEnemy(player.m_player))
			ui.uiCommon.uiMiniMapCtrl.uiIconCtrl.GenerateMiniMapHints(new MiniMapHintsParam(MiniMapHintsType.EnemyPos, player.Root));
	}
}
