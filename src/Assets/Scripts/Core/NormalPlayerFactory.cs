// 普通敌人NPC的AI数据
public static class NormalPlayerFactory
{
	public static void InitTestingPlayerData(int ID, EnemyNpcOriData oriData, PlayerBase.PlayerBaseData data)
	{
		PlayerBase.AIData ai = data.m_dAIdata;
		ai.ID = ID;
		ai.animalType = oriData.animalType;
		ai.gunID = oriData.gun_ID;
		// Set for every row, whatever its attack value.
		ai.canAttack = true;
		ai.attack = oriData.attack;
		ai.attackWaitTime = oriData.shoot_time;
		ai.HitRate = oriData.hit_rate;
		// The magazine starts full, with both counters at bullet_num; PlayerBase.UpdateAttack
		// spends and refills it.
		ai.maxBulletNum = ai.currentBulletNum = oriData.bullet_num;
		ai.enemyNpcOriData = oriData;
	}
}
