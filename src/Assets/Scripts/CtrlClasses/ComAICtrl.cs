/*
 * When the enemy object is enabled, it registers its PlayerBase with the enemy factory. If the AI
 * config carries an animal row, it copies that row's blood, attack and speeds onto the player's
 * data and steering, and also the gun and hit rate for an EnemyNpcOriData row.
 */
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
		MonsterAIConfigData config = player.m_dAIConfigData;
		// With no config, required is false and animal is null, so only the registration happens.
		bool required = config != null && config.missionSpawnType == MissionSpawnType.RequiredMission;
		AnimalOriData animal = config != null ? config.animalOriData : null;
		if (animal != null)
		{
			PlayerBase.PlayerBaseData data = player.m_player.m_dPlayerBaseData;
			// Current blood is reset to the maximum, so each enable starts the creature at full
			// health.
			data.m_dProperty.m_dMaxBlood = data.m_dProperty.m_dCurrentBlood = animal.max_blood;
			data.m_dAIdata.canAttack = animal.canAttack;
			data.m_dAIdata.attack = animal.attack;
			data.m_dAIdata.attackWaitTime = animal.attack_wait_time;
			data.m_dAIdata.ID = animal.ID; // 僵尸/怪物按自己那一行的攻击距离
			if (animal is EnemyNpcOriData npc) { data.m_dAIdata.gunID = npc.gun_ID; data.m_dAIdata.HitRate = npc.hit_rate; } // 敌人拿枪在远处开枪
			Player.MaxSpeedData speed = player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed;
			speed.MaxWalkSpeed = animal.walk_speed;
			// Run and sprint get the same cap, so sprinting is no faster than running.
			speed.MaxRunSpeed = speed.MaxSprintSpeed = animal.run_speed;
			player.m_dPlayerData.steering.m_dSteerData.SetMaxSpeed(speed);
			// 任务要杀的动物冲向主角, 其他的等被打了再动
			if (required)
				MessageDispatcher.Instance.DispatchMsg(-1, player.m_player.ID(), FSMMessageType.ModelGenerate);
		}
	}
}
